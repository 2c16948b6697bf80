/*
 * Resolves a spear-wall push against one defender with the same two-step flow as a feint: a hit
 * roll, then an opposed check. Success returns early with the defender's stance loss. A resisted
 * check gives the performer a resisted stance loss, and a miss leaves that loss at zero. It reuses
 * the feint data, message wrapper, applier and depictor types, filled with this helper's numbers
 * and sounds.
 */
using Vellezo.Rlcs.Characters;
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
    public class PhalanxSpearwallPushSpecificAction : ISpecificAction
    {
        private PhalanxSpearwallPushActionHelper helper;
        private IResistableActionMessageContainer messageContainer;
        private ICharacter defender;

        public PhalanxSpearwallPushSpecificAction(
            PhalanxSpearwallPushActionHelper helper, IResistableActionMessageContainer messageContainer, 
            ICharacter defender)
        {
            this.helper = helper;
            this.messageContainer = messageContainer;
            this.defender = defender;
        }

        public IActionOutcome Act(ICharacter performer)
        {
            // Unlike the feint, neither roller takes a sub-action helper, and the stance losses
            // below take no multiplier.
            HitRoller hitRoller = helper.MakeHitRoller(performer, defender);

            // Zero unless the opposed check is resisted.
            float attackerStanceLoss = 0f;
            // The opening message names only the performer even though a defender is targeted.
            IMessageWrapper openMsgWrapper =
                    new SimpleOpeningMessageWrapper(performer, messageContainer.Opening);
            IMessageWrapper actionMsgWrapper;
            IOutcomeApplier actionApplier;
            IOutcomeDepictor actionDepictor;
            FeintFailedData failedData;

            if (hitRoller.Roll()) {
                if (helper.MakeOpposedCheckRoller(performer, defender).Roll()) {
                    float defenderStanceLoss = helper.GetStanceLoss();

                    StanceLossActionData data =
                        new StanceLossActionData(performer, defender, defenderStanceLoss, helper.GetFatigueCost());

                    actionMsgWrapper = new FeintSuccessfulMessageWrapper(messageContainer.Success, data);
                    actionApplier = new FeintSuccessfulOutcomeApplier(data);
                    actionDepictor = new FeintSuccessfulOutcomeDepictor(data, helper.Sounds);
                    // Returns early, so the failure code below handles only a miss or a resisted
                    // push.
                    return new ActionOutcome(openMsgWrapper, actionMsgWrapper, actionApplier, actionDepictor);
                } else {
                    attackerStanceLoss = helper.GetResistedStanceLoss();
                }
            }

            failedData = new FeintFailedData(performer, defender, attackerStanceLoss, helper.GetFatigueCost());

            // FeintFailedData's Resisted flag picks the message. The plain failure message
            // receives no data.
            if (failedData.Resisted) {
                actionMsgWrapper = new FeintResistedMessageWrapper(messageContainer.Resist, failedData);
            } else {
                actionMsgWrapper = new SimpleFailureMessageWrapper(messageContainer.Failure);
            }
            actionApplier = new FeintFailedOutcomeApplier(failedData);
            actionDepictor = new FeintFailedOutcomeDepictor(failedData, helper.Sounds);

            return new ActionOutcome(openMsgWrapper, actionMsgWrapper, actionApplier, actionDepictor);
        }
    }
}
