/*
 * Resolves a stance-recovery attempt by the performer with a single roll. On success it records
 * the recovered stance, the fatigue cost and whether the recovery was undisturbed. The undisturbed
 * flag chooses between two success templates. On failure only the fatigue cost is recorded, in
 * FatigueActionData. Neither branch involves a defender.
 */
using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.Combat.Actions.Helpers;
using Vellezo.Rlcs.Combat.Actions.Outcome;
using Vellezo.Rlcs.Combat.Actions.Outcome.Appliers;
using Vellezo.Rlcs.Combat.Actions.Outcome.Data;
using Vellezo.Rlcs.Combat.Actions.Outcome.Depictors;
using Vellezo.Rlcs.Combat.Actions.Outcome.Messages;
using Vellezo.Rlcs.Combat.Actions.Outcome.Messages.Opening;
using Vellezo.Rlcs.Combat.Messages;
using Vellezo.Rlcs.Combat.Messages.Containers;

namespace Vellezo.Rlcs.Combat.Actions.Specific
{
    public class RecoverSpecificAction : ISpecificAction
    {
        private RecoverActionHelper helper;
        private IRecoverMessageContainer messageContainer;
        
        public RecoverSpecificAction(
            RecoverActionHelper helper, IRecoverMessageContainer messageContainer) 
        {
            this.helper = helper;
            this.messageContainer = messageContainer;
        }

        public IActionOutcome Act(ICharacter performer)
        {
            IMessageWrapper openMsgWrapper =
                    new SimpleOpeningMessageWrapper(performer, messageContainer.Opening);
            IMessageWrapper actionMsgWrapper;
            IOutcomeApplier actionApplier;
            IOutcomeDepictor actionDepictor;

            if (helper.RollRecover(performer)) {
                // Regain stance
                bool undisturbedRecovery = helper.IsUndisturbedSuccess(performer);

                // The recovered amount is computed from the performer, and the fatigue cost is
                // charged on success as well as on failure.
                RecoverSuccessfulData data =
                    new RecoverSuccessfulData(
                            performer, helper.GetRecoveredStanceQty(performer), helper.GetFatigueCost(), 
                            undisturbedRecovery);

                if (undisturbedRecovery) {
                    actionMsgWrapper = new RecoverSuccessfulMessageWrapper(messageContainer.UndisturbedRecover, data);
                } else {
                    actionMsgWrapper = new RecoverSuccessfulMessageWrapper(messageContainer.Success, data);
                }
                actionApplier = new RecoverSuccessOutcomeApplier(data);
                actionDepictor = new RecoverSuccessfulOutcomeDepictor(data);
            } else {
                // Failed check to recover stance
                FatigueActionData data = new FatigueActionData(performer, helper.GetFatigueCost());

                // A failed roll still costs the helper's fatigue, unlike a failed respite, which
                // records zero.
                actionMsgWrapper = new SimpleFailedMessageWrapper(messageContainer.Failure, data);
                actionApplier = new RecoverFailedOutcomeApplier(data);
                actionDepictor = new RecoverFailedOutcomeDepictor(data);
            }

            return new ActionOutcome(openMsgWrapper, actionMsgWrapper, actionApplier, actionDepictor);
        }
    }
}
