/*
 * Wraps an action's UI control: it previews a command for an aim, raises CommandLaunch, and can
 * destroy its control.
 */
using Vellezo.Rlcs.Combat.Actions.Input;
using Vellezo.Rlcs.Combat.CustomEvents;
using System;

namespace Vellezo.Rlcs.Combat.UI.Wrappers
{
    public interface IUIWrapper
    {
        event EventHandler<CommandEventArgs> CommandLaunch;

        void PreviewCommand(ActionAim aim);
        void DestroyControl();
    }
}
