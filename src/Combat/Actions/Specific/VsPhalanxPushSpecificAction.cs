/*
 * Resolves a push against a phalanx defender into a knockdown outcome. If both the hit roll and
 * the opposed check succeed, it returns a knockdown success with the defender's stance loss. A
 * lost opposed check sets resisted stance losses for both sides. A missed hit sets only the
 * attacker's stance loss. Both failure cases build KnockdownFailedData, whose Resisted value picks
 * the resist or the failure message.
 */
using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.Combat.Actions;
using Vellezo.Rlcs.Combat.Actions.Helpers;
using Vellezo.Rlcs.Combat.Actions.Helpers.Shared;
using Vellezo.Rlcs.Combat.Actions.Outcome;
using Vellezo.Rlcs.Combat.Actions.Outcome.Appliers;
using Vellezo.Rlcs.Combat.Actions.Outcome.Data;
using Vellezo.Rlcs.Combat.Actions.Outcome.Depictors;
using Vellezo.Rlcs.Combat.Actions.Outcome.Messages;
using Vellezo.Rlcs.Combat.Actions.Outcome.Messages.Opening;
using Vellezo.Rlcs.Combat.Messages.Containers;

namespace Vellezo.Rlcs.Combat.Actions.Specific
{
	public class VsPhalanxPushSpecificAction : ISpecificAction
	{
        VsPhalanxPushActionHelper helper;
        IResistableActionMessageContainer messageContainer;
        ICharacter defender;

        public VsPhalanxPushSpecificAction(VsPhalanxPushActionHelper helper, IResistableActionMessageContainer messageContainer, ICharacter defender)
        {
            this.helper = helper;
            this.messageContainer = messageContainer;
            this.defender = defender;
        }

        public IActionOutcome Act(ICharacter attacker)
        {
            var hitRoller = helper.MakeHitRoller(attacker, defender);
            // Both losses start at 0, and each branch overwrites only the ones that apply. A miss
            // leaves the defender's loss at 0.
            float attackerResistedStanceLoss = 0f;
            float defenderResistedStanceLoss = 0f;

            IMessageWrapper openingMessageWrapper = new SimpleOpeningMessageWrapper(attacker, messageContainer.Opening);
            IMessageWrapper messageWrapper;
            IOutcomeApplier applier;
            IOutcomeDepictor depictor;
            if (hitRoller.Roll())
            {
                // The opposed roller is built only after the hit roll succeeds.
                var oppRoller = helper.MakeOpposedCheckRoller(attacker, defender);
                if (oppRoller.Roll())
                {
                    var stanceLoss = helper.GetDefenderStanceLoss();
                    var data = new StanceLossActionData
                        (
                        attacker,
                        defender,
                        stanceLoss,
                        helper.GetFatigueCost()
                        );
                    messageWrapper = new KnockdownSuccessfulMessageWrapper(messageContainer.Success, data);
                    applier = new KnockdownSuccessfulOutcomeApplier(data);
                    depictor = new KnockdownSuccessfulOutcomeDepictor(data, helper.Sounds);
                    // The success path returns here, so the failure code below handles only a
                    // resisted push or a miss.
                    return new ActionOutcome(openingMessageWrapper, messageWrapper, applier, depictor);
                }
                else
                {
                    // When the push is resisted, each side takes its own resisted stance loss from
                    // the helper.
                    defenderResistedStanceLoss = helper.GetDefenderResistedStanceLoss();
                    attackerResistedStanceLoss = helper.GetAttackerResistedStanceLoss();
                }
            }
            else
            {
                // On a miss only the attacker loses stance, using GetAttackerStanceLoss rather
                // than the resisted variant.
                attackerResistedStanceLoss = helper.GetAttackerStanceLoss();
            }
            // The defender's loss comes before the attacker's in the constructor arguments. The
            // knockdown message wrappers read them back as DefenderStanceLoss and
            // AttackerStanceLoss.
            var failData = new KnockdownFailedData
                (
                    attacker,
                    defender,
                    defenderResistedStanceLoss,
                    attackerResistedStanceLoss,
                    helper.GetFatigueCost()
                );
            // Resisted is computed by KnockdownFailedData. The resist message names both sides and
            // both losses, while the failure message names only the attacker and the attacker's
            // loss.
            if (failData.Resisted)
            {
                messageWrapper = new KnockdownResistedMessageWrapper(messageContainer.Resist, failData);
            }
            else
            {
                messageWrapper = new KnockdownFailedMessageWrapper(messageContainer.Failure, failData);
            }
            // One applier and one depictor serve both the resisted and the plain failure, so the
            // stance values in failData decide what they apply and show.
            applier = new KnockdownFailedOutcomeApplier(failData);
            depictor = new KnockdownFailedOutcomeDepictor(failData, helper.Sounds);
            return new ActionOutcome(openingMessageWrapper, messageWrapper, applier, depictor);
        }
    }
}
