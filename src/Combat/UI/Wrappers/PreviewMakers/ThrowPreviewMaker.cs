/*
 * Wires the throw action to its button with two estimates: hit chance and chance of the target
 * losing a shield. The constructor adds both widgets with localized titles. MakePreview recomputes
 * both for the current aim and rebinds the button to a command made from it. Both figures are
 * scaled by the chance that the throw lands on target.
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
    public class ThrowPreviewMaker : IPreviewMaker
    {
        private ThrowActionType actionType;
        private ThrowActionHelper helper;

        private ActionButton actionButton;

        private ActionEstimate hitProbEstimate;
        private ActionEstimate shieldLostProbEstimate;

        public ThrowPreviewMaker(ThrowActionType actionType, ActionButton concreteActionButton, ActionEstimate estimatePrefab)
        {
            this.actionType = actionType;
            actionButton = concreteActionButton;
            helper = actionType.Helper;

            ILocalizer translator = TranslationLocator.Translator;
            // The two widgets are added in order, hit first and shield-loss second.
            hitProbEstimate = this.actionButton.AddTextEstimate(estimatePrefab,
                actionType.GetLocalizedHitEstimateTitle(translator), false);
            shieldLostProbEstimate = this.actionButton.AddTextEstimate(estimatePrefab,
                actionType.GetLocalizedShieldLostEstimateTitle(translator), false);
        }

        public void MakePreview(ActionAim aim, Func<IActionCommand, UnityAction> ActionMakerFunc, ILocalizer translator)
        {
            // This chance depends only on the performer and is applied as a multiplier to both
            // estimates below.
            float hitOnTargetChance = helper.ThrowOnTargetChance(aim.Performer);

            Actions.Helpers.Shared.HitRoller hitRoller = helper.MakeHitRoller(aim.Performer, aim.Target);

            // Shows the chance of landing on target and then hitting. For example, 0.5 on target
            // and a roller chance of 0.8 shows 0.4.
            hitProbEstimate.SetEstimate(hitRoller.Chance * hitOnTargetChance);
            // The same hit roller is passed to the shield calculation, so both estimates come from
            // one roll setup. The result is also scaled by the on-target chance.
            shieldLostProbEstimate.SetEstimate(helper.ShieldBrokenChance(hitRoller, aim.Performer, aim.Target) * hitOnTargetChance);

            // The button is rebound on every preview, so it always acts on the latest aim.
            actionButton.SetAction(ActionMakerFunc(actionType.MakeCommand(aim)));
        }
    }
}
