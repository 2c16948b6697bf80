/*
 * Wires the respite action to its button. The constructor adds one estimate widget titled with the
 * localized respite-chance label. MakePreview then fills that estimate with the performer's
 * respite chance and binds the button to a command built from the current aim. MakePreview can run
 * again for each new aim, updating the same widget and replacing the action.
 */
using Vellezo.Rlcs.Combat.Actions.Commands;
using Vellezo.Rlcs.Combat.Actions.Helpers;
using Vellezo.Rlcs.Combat.Actions.Input;
using Vellezo.Rlcs.Combat.Actions.Types;
using Vellezo.Rlcs.Combat.UI.Buttons;
using Vellezo.Rlcs.Combat.UI.Texts;
using Vellezo.Rlcs.Common.UI;
using Vellezo.Rlcs.Interface.Localization;
using System;
using UnityEngine.Events;

namespace Vellezo.Rlcs.Combat.UI.Wrappers.PreviewMakers
{
    public class RespitePreviewMaker : IPreviewMaker
    {
        private RespiteActionType actionType;
        private RespiteActionHelper helper;

        private ActionButton respiteButton;

        private ActionEstimate respiteProbEstimate;

        public RespitePreviewMaker(RespiteActionType actionType, ActionButton concreteActionButton, ActionEstimate estimatePrefab)
        {
            this.actionType = actionType;
            respiteButton = concreteActionButton;
            helper = actionType.Helper;

            ILocalizer translator = TranslationLocator.Translator;
            // The localizer is fetched once here, so the estimate title is fixed for the life of
            // this maker.
            respiteProbEstimate = respiteButton.AddTextEstimate(estimatePrefab,
                actionType.GetLocalizedRespiteEstimateTitle(translator), false);
        }

        public void MakePreview(ActionAim aim, Func<IActionCommand, UnityAction> ActionMakerFunc, ILocalizer translator)
        {
            // Only the performer matters for the respite chance; the aim's target is not read
            // here.
            respiteProbEstimate.SetEstimate(helper.RespiteChance(aim.Performer));

            // ActionMakerFunc turns the command into the click handler, so how the command is run
            // is decided by the caller.
            respiteButton.SetAction(ActionMakerFunc(actionType.MakeCommand(aim)));
            
        }
    }
}
