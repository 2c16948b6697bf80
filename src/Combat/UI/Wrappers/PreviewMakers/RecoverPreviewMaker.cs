/*
 * Drives an existing recover button: the estimate is attached once at construction, and each
 * preview refreshes the recover chance for the performer and rebinds the button to a command for
 * the current aim.
 */
using Vellezo.Rlcs.Combat.Actions.Commands;
using Vellezo.Rlcs.Combat.Actions.Helpers;
using Vellezo.Rlcs.Combat.Actions.Input;
using Vellezo.Rlcs.Combat.Actions.Types;
using Vellezo.Rlcs.Combat.UI.Buttons;
using Vellezo.Rlcs.Combat.UI.Texts;
using Vellezo.Rlcs.Interface.Localization;
using System;
using UnityEngine.Events;

namespace Vellezo.Rlcs.Combat.UI.Wrappers.PreviewMakers
{
    public class RecoverPreviewMaker : IPreviewMaker
    {
        private RecoverActionType actionType;
        private RecoverActionHelper helper;
        private ActionButton recoverButton;
        private ActionEstimate recoverProbEstimate;

        public RecoverPreviewMaker(RecoverActionType actionType, ActionButton concreteActionButton, ActionEstimate estimatePrefab)
        {
            this.actionType = actionType;
            this.recoverButton = concreteActionButton;
            this.helper = actionType.Helper;
            // Title localized with the translator current at construction; the translator passed
            // to MakePreview is not used for it.
            recoverProbEstimate = recoverButton.AddTextEstimate(estimatePrefab, actionType.GetLocalizedRecoverEstimateTitle(TranslationLocator.Translator), false);            
        }

        public void MakePreview(ActionAim aim, Func<IActionCommand, UnityAction> ActionMakerFunc, ILocalizer translator)
        {
            // The chance depends only on the performer; the aim's target is not read here.
            recoverProbEstimate.SetEstimate(helper.RecoverChance(aim.Performer));
            recoverButton.SetAction(ActionMakerFunc(actionType.MakeCommand(aim)));
        }
    }
}
