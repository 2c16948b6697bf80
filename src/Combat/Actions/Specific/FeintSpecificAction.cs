/*
 * Resolves a feint by the performer against one defender in two checks: a hit roll, then an
 * opposed check. The sub-action supplies both the messages and the helper that tunes the rolls and
 * the stance multiplier. Passing both checks makes the defender lose stance and returns a success
 * outcome at once. A failed opposed check gives the performer a resisted stance loss, while a
 * failed hit roll leaves that loss at zero. Both failures then share one path that builds
 * FeintFailedData.
 */
using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.Combat.Actions.Helpers;
using Vellezo.Rlcs.Combat.Actions.Types.SubActions;
using Vellezo.Rlcs.Combat.Actions.Outcome;
using Vellezo.Rlcs.Combat.Actions.Outcome.Appliers;
using Vellezo.Rlcs.Combat.Actions.Outcome.Data;
using Vellezo.Rlcs.Combat.Actions.Outcome.Depictors;
using Vellezo.Rlcs.Combat.Actions.Outcome.Messages;
using Vellezo.Rlcs.Combat.Actions.Outcome.Messages.Opening;
using Vellezo.Rlcs.Combat.Actions.Types;
using Vellezo.Rlcs.Combat.Messages.Containers;
using Vellezo.Rlcs.Equipment.Shields;
using Vellezo.Rlcs.Combat.Actions.Helpers.Shared;
using Vellezo.Rlcs.Combat.Actions.Helpers.Sub;

namespace Vellezo.Rlcs.Combat.Actions.Specific
{
    public class FeintSpecificAction : ISpecificAction
    {
        private FeintActionHelper helper;
        private IResistableActionMessageContainer messageContainer;
        private ICharacter defender;
        private IFeintSubActionHelper subActionHelper;
        
        public FeintSpecificAction(FeintActionHelper helper, IFeintSubAction subAction, ICharacter defender)
        {
            this.helper = helper;
            // Messages and sub-action helper both come from the same sub-action, so choosing a
            // sub-action changes the texts and the numbers together.
            this.messageContainer = subAction.MessageContainer;
            this.subActionHelper = subAction.Helper;
            this.defender = defender;
        }

        public IActionOutcome Act(ICharacter performer)
        {
            HitRoller hitRoller = helper.MakeHitRoller(performer, defender, subActionHelper);

            // Stays zero when the hit roll fails. Only a resisted opposed check sets it.
            float attackerStanceLoss = 0f;
            IMessageWrapper openMsgWrapper =
                    new UnaimedOpeningMessageWrapper(performer, defender, messageContainer.Opening);
            IMessageWrapper actionMsgWrapper;
            IOutcomeApplier actionApplier;
            IOutcomeDepictor actionDepictor;
            FeintFailedData failedData;

            if (hitRoller.Roll()) {
                // The opposed check is rolled only after the hit roll succeeds.
                if (helper.MakeOpposedCheckRoller(performer, defender, subActionHelper).Roll()) {
                    float defenderStanceLoss = helper.GetDefenderStanceLoss(subActionHelper.StanceLossMultiplier);

                    StanceLossActionData data =
                        new StanceLossActionData(performer, defender, defenderStanceLoss, helper.GetFatigueCost());

                    actionMsgWrapper = new FeintSuccessfulMessageWrapper(messageContainer.Success, data);
                    actionApplier = new FeintSuccessfulOutcomeApplier(data);
                    actionDepictor = new FeintSuccessfulOutcomeDepictor(data, helper.FeintSounds);
                    // Returns early, so the shared code below runs only for a miss or a resisted
                    // feint.
                    return new ActionOutcome(openMsgWrapper, actionMsgWrapper, actionApplier, actionDepictor);
                } else {
                    attackerStanceLoss = helper.GetResistedStanceLoss(subActionHelper.StanceLossMultiplier);
                }
            }

            failedData = new FeintFailedData(performer, defender, attackerStanceLoss, helper.GetFatigueCost());

            // The message is chosen from the data's Resisted flag rather than from the branch
            // taken, so FeintFailedData's own rule decides it. The plain failure message takes no
            // data.
            if (failedData.Resisted) {
                actionMsgWrapper = new FeintResistedMessageWrapper(messageContainer.Resist, failedData);
            } else {
                actionMsgWrapper = new SimpleFailureMessageWrapper(messageContainer.Failure);
            }
            // The helper's fatigue cost is charged on failure as well as on success.
            actionApplier = new FeintFailedOutcomeApplier(failedData);
            actionDepictor = new FeintFailedOutcomeDepictor(failedData, helper.FeintSounds);

            return new ActionOutcome(openMsgWrapper, actionMsgWrapper, actionApplier, actionDepictor);
        }
    }
}
