/*
 * Rebinds a single existing close-in button on each preview to a command built from the current
 * aim, creating no new buttons and showing no estimates.
 */
using Vellezo.Rlcs.Combat.Actions.Commands;
using Vellezo.Rlcs.Combat.Actions.Input;
using Vellezo.Rlcs.Combat.Actions.Types;
using Vellezo.Rlcs.Combat.UI.Buttons;
using Vellezo.Rlcs.Interface.Localization;
using System;
using UnityEngine.Events;

namespace Vellezo.Rlcs.Combat.UI.Wrappers.PreviewMakers
{
    public class CloseInPreviewMaker : IPreviewMaker
    {
        private CloseInActionType actionType;
        private ActionButton closeInButton;
        public CloseInPreviewMaker(CloseInActionType actionType, ActionButton closeInButton)
        {
            this.actionType = actionType;
            this.closeInButton = closeInButton;            
        }

        public void MakePreview(ActionAim aim, Func<IActionCommand, UnityAction> ActionMakerFunc, ILocalizer translator)
        {
            // The whole aim goes into the command unchanged, so the button always acts on the
            // latest previewed target.
            closeInButton.SetAction(ActionMakerFunc(actionType.MakeCommand(aim)));
        }
    }
}
