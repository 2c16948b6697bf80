/*
 * Resolves a knockdown attempt in two checks, a hit roll and then an opposed check whose defender
 * factor comes from the sub-action. Passing both makes the victim lose stance, scaled by the
 * sub-action's multiplier, and returns a success outcome at once. A resisted check costs both
 * sides stance, while a missed hit roll costs only the attacker, through a different helper
 * method. Both failures share KnockdownFailedData. Its Resisted flag chooses between the resist
 * and failure messages, and both of those messages receive the data.
 */
using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.Combat.Actions.Helpers;
using Vellezo.Rlcs.Combat.Actions.Helpers.Sub;
using Vellezo.Rlcs.Combat.Actions.Types.SubActions;
using Vellezo.Rlcs.Combat.Actions.Outcome;
using Vellezo.Rlcs.Combat.Actions.Outcome.Appliers;
using Vellezo.Rlcs.Combat.Actions.Outcome.Data;
using Vellezo.Rlcs.Combat.Actions.Outcome.Depictors;
using Vellezo.Rlcs.Combat.Actions.Outcome.Messages;
using Vellezo.Rlcs.Combat.Actions.Outcome.Messages.Opening;
using Vellezo.Rlcs.Equipment.Shields;
using Vellezo.Rlcs.Combat.Messages.Containers;
using Vellezo.Rlcs.Combat.Actions.Helpers.Shared;

namespace Vellezo.Rlcs.Combat.Actions.Specific
{
    public class KnockdownSpecificAction : ISpecificAction
    {
        private KnockdownActionHelper helper;
        private IResistableActionMessageContainer messageContainer;
        private ICharacter defender;
        private IKnockdownSubActionHelper subActionHelper;

        public KnockdownSpecificAction(KnockdownActionHelper helper, IKnockdownSubAction subAction, ICharacter defender)
        {
            this.helper = helper;
            this.messageContainer = subAction.MessageContainer;
            this.subActionHelper = subAction.Helper;
            this.defender = defender;
        }

        public IActionOutcome Act(ICharacter attacker)
        {
            HitRoller hitRoller = helper.MakeHitRoller(attacker, defender, subActionHelper);

            // Both losses start at zero. The resisted branch sets both of them, while the miss
            // branch sets only the attacker's.
            float attackerStanceLoss = 0f;
            float defenderStanceLoss = 0f;
            IMessageWrapper openMsgWrapper =
                    new UnaimedOpeningMessageWrapper(attacker, defender, messageContainer.Opening);
            IMessageWrapper actionMsgWrapper;
            IOutcomeApplier actionApplier;
            IOutcomeDepictor actionDepictor;
            KnockdownFailedData failedData;

            if (hitRoller.Roll()) {
                // Only the defender factor goes to the opposed roller, whereas the hit roller is
                // given the whole sub-action helper.
                if (helper.MakeOpposedCheckRoller(
                        attacker, defender, subActionHelper.DefenderOpposedCheckFactor).Roll()) {
                    // The victim multiplier scales the defender's loss on success and again on a
                    // resisted check, through separate helper methods.
                    defenderStanceLoss =
                        helper.GetDefenderStanceLoss(subActionHelper.VictimStanceLossMultiplier);
                    StanceLossActionData data =
                        new StanceLossActionData(attacker, defender, defenderStanceLoss, helper.GetFatigueCost());

                    actionMsgWrapper = new KnockdownSuccessfulMessageWrapper(messageContainer.Success, data);
                    actionApplier = new KnockdownSuccessfulOutcomeApplier(data);
                    actionDepictor = new KnockdownSuccessfulOutcomeDepictor(data, helper.KnockdownSounds);

                    // Returning here keeps the shared failure code below for the resisted and
                    // missed cases only.
                    return new ActionOutcome(openMsgWrapper, actionMsgWrapper, actionApplier, actionDepictor);
                } else {
                    // Character loses stance for failing the opposed check
                    defenderStanceLoss =
                            helper.GetDefenderResistedStanceLoss(subActionHelper.VictimStanceLossMultiplier);
                    // The attacker's resisted loss takes no multiplier from the sub-action.
                    attackerStanceLoss = helper.GetAttackerResistedStanceLoss();
                }
            } else {
                // Attacker fails to knock down target. Loses stance.
                attackerStanceLoss = helper.GetAttackerStanceLoss();
            } 

            // Carries both stance losses. After a miss the defender's loss is still zero.
            failedData = new KnockdownFailedData(
                    attacker, defender, defenderStanceLoss, attackerStanceLoss, helper.GetFatigueCost());

            // Resisted is decided inside KnockdownFailedData. Unlike the feint, the plain failure
            // message here is also given the data.
            if (failedData.Resisted) {
                actionMsgWrapper = new KnockdownResistedMessageWrapper(messageContainer.Resist, failedData);
            } else {
                actionMsgWrapper = new KnockdownFailedMessageWrapper(messageContainer.Failure, failedData);
            }
            actionApplier = new KnockdownFailedOutcomeApplier(failedData);
            actionDepictor = new KnockdownFailedOutcomeDepictor(failedData, helper.KnockdownSounds);

            return new ActionOutcome(openMsgWrapper, actionMsgWrapper, actionApplier, actionDepictor);
        }
    }
}
