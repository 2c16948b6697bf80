/*
 * Wrapper that does nothing: subscriptions to CommandLaunch are discarded, so it is never raised,
 * and destroy and preview are no-ops.
 */
using Vellezo.Rlcs.Combat.Actions.Input;
using Vellezo.Rlcs.Combat.CustomEvents;
using System;

namespace Vellezo.Rlcs.Combat.UI.Wrappers
{
    public class NullActionUIWrapper : IUIWrapper
    {
        public event EventHandler<CommandEventArgs> CommandLaunch { add { } remove { } }                

        public void DestroyControl()
        {
        }        

        public void PreviewCommand(ActionAim aim)
        {
        }
    }
}
