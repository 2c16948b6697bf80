/*
 * Connects an existing action button to a preview maker and turns commands chosen in the preview
 * into CommandLaunch events.
 */
using Vellezo.Rlcs.Combat.Actions;
using Vellezo.Rlcs.Combat.Actions.Commands;
using Vellezo.Rlcs.Combat.Actions.Input;
using Vellezo.Rlcs.Combat.CustomEvents;
using Vellezo.Rlcs.Combat.UI.Buttons;
using Vellezo.Rlcs.Combat.UI.Utils;
using Vellezo.Rlcs.Combat.UI.Wrappers.PreviewMakers;
using Vellezo.Rlcs.Interface.Localization;
using System;
using UnityEngine.Events;

namespace Vellezo.Rlcs.Combat.UI.Wrappers
{
    internal class ActionUIWrapper : IUIWrapper
    {
        public event EventHandler<CommandEventArgs> CommandLaunch;

        private IPreviewMaker previewMaker;
        private IUIParent uiParent;                
        private ActionButton actionButton;

        public ActionUIWrapper(IUIParent uiParent, ActionButton concreteActionButton, IPreviewMaker previewMaker)
        {            
            this.uiParent = uiParent;
            this.previewMaker = previewMaker;            
            actionButton = concreteActionButton;            
        }

        public void DestroyControl()
        {
            // Destroys the whole button GameObject, not just the component.
            UnityEngine.Object.Destroy(actionButton.gameObject);
        }

        public void PreviewCommand(ActionAim aim)
        {
            // Previews are built only while the parent UI is active; otherwise the aim is ignored.
            if (uiParent.IsActive)
                previewMaker.MakePreview(aim, MakeAction, TranslationLocator.Translator);                        

        }

        /// <summary>
        /// Passed to preview makers so each command they build becomes a button action; the command
        /// is captured and raised with this wrapper as sender when the action runs.
        /// </summary>
        public UnityAction MakeAction(IActionCommand cmd)
        {
            return delegate
            {
                CommandLaunch?.Invoke(this, new CommandEventArgs(cmd));
            };
        }        
    }

}
