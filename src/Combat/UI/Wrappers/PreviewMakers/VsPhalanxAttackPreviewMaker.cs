/*
 * Wires the attack against a phalanx to its button. The constructor adds one hit-chance estimate
 * with a localized title. MakePreview builds a hit roller for the aim's performer and target,
 * shows its chance and binds the button to a command made from the aim.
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
    public class VsPhalanxAttackPreviewMaker : IPreviewMaker
    {
        private VsPhalanxAttackActionType actionType;
        private VsPhalanxAttackActionHelper helper;

        private ActionButton attackButton;

        private ActionEstimate attackProbEstimate;

        public VsPhalanxAttackPreviewMaker(VsPhalanxAttackActionType actionType, ActionButton concreteActionButton, ActionEstimate estimatePrefab)
        {
            this.actionType = actionType;
            attackButton = concreteActionButton;
            helper = actionType.Helper;

            ILocalizer translator = TranslationLocator.Translator;
            // The title is localized once at construction and does not change later.
            attackProbEstimate = attackButton.AddTextEstimate(estimatePrefab,
                actionType.GetLocalizedHitEstimateTitle(translator), false);
        }

        public void MakePreview(ActionAim aim, Func<IActionCommand, UnityAction> ActionMakerFunc, ILocalizer translator)
        {
            Actions.Helpers.Shared.HitRoller hitRoller = helper.MakeHitRoller(aim.Performer, aim.Target);

            // The estimate shows the roller's chance unchanged, with no extra on-target factor.
            attackProbEstimate.SetEstimate(hitRoller.Chance);

            // ActionMakerFunc supplies the click handler for the command, so each preview replaces
            // the previous action.
            attackButton.SetAction(ActionMakerFunc(actionType.MakeCommand(aim)));
        }
    }
}
