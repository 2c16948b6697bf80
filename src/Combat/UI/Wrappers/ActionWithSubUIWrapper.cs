/*
 * Handles an action whose choices live in a shared sub-choice container. The constructor creates
 * the main button with its hotkey, localized description and tooltip, and clicking it opens the
 * container for this wrapper. While the container is open for this wrapper, each preview clears it
 * and lets the preview maker refill it. Choosing a command raises CommandLaunch and closes the
 * container.
 */
using Vellezo.Rlcs.Combat.Actions.Commands;
using Vellezo.Rlcs.Combat.Actions.Input;
using Vellezo.Rlcs.Combat.Actions.Types;
using Vellezo.Rlcs.Combat.CustomEvents;
using Vellezo.Rlcs.Combat.UI.Buttons;
using Vellezo.Rlcs.Combat.UI.Utils;
using Vellezo.Rlcs.Combat.UI.Wrappers.PreviewMakers;
using Vellezo.Rlcs.Interface.Localization;
using Vellezo.Rlcs.Interface.UInput;
using System;
using UnityEngine;
using UnityEngine.Events;
namespace Vellezo.Rlcs.Combat.UI.Wrappers
{
    public class ActionWithSubUIWrapper : IUIWrapper
    {
        public event EventHandler<CommandEventArgs> CommandLaunch;

        private DetailedChoiceContainer subChoiceContainer;
        private IPreviewMaker previewMaker;

        private ActionButton mainActionButton;
        
        public ActionWithSubUIWrapper(IActionType actionType, IUIParent uiParent, ActionButton btnPrefab, Hotkey btnHotkey, IPreviewMaker previewMaker)
        {
            this.previewMaker = previewMaker;
            // Shared with other wrappers, which is why PreviewCommand checks CurrentWrapper.
            subChoiceContainer = uiParent.DetailedChoiceContainer;

            ILocalizer translator = TranslationLocator.Translator;

            mainActionButton = ActionButtonUtils.MakeButton(uiParent.Transform,
                                                            btnPrefab,
                                                            uiParent.ActionInputListener,
                                                            btnHotkey,
                                                            actionType.GetLocalizedDescription(translator));
            
            mainActionButton.SetTooltipOpener(new Manual.Tooltips.CombatActions.CombatTooltipOpener(uiParent.CombatTooltipContainer,
                                                                                            actionType.MakeTooltipMaker()));

            mainActionButton.SetAction(delegate { 
                subChoiceContainer.Show(this);
            });
        }

        public void DestroyControl()
        {
            UnityEngine.Object.Destroy(mainActionButton.gameObject);
        }

        public void PreviewCommand(ActionAim aim)
        {
            // If the container is closed or showing another wrapper's choices, the aim is ignored.
            if (subChoiceContainer.IsOpen && subChoiceContainer.CurrentWrapper == this)
            {                
                var target = aim.Target;
                // Cleared before the target check, so an aim with no target leaves the container
                // empty.
                subChoiceContainer.ClearAll();

                if (target != null)
                {                    
                    previewMaker.MakePreview(aim, MakeAction, TranslationLocator.Translator);
                }
            }
        }

        public UnityAction MakeAction(IActionCommand cmd)
        {
            return delegate
            {
                CommandLaunch?.Invoke(this, new CommandEventArgs(cmd));
                // Listeners see the command before the container closes.
                subChoiceContainer.Close();
            };
        }
    }
}
