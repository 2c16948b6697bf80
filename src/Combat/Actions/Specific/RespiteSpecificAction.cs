/*
 * Resolves a respite attempt by the performer with a single roll. Success builds
 * RespiteSuccessfulData from the performer alone, so it carries no amounts computed here. Failure
 * records a fatigue cost of zero in FatigueActionData. Neither branch involves a defender.
 */
using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.Combat.Actions.Helpers;
using Vellezo.Rlcs.Combat.Actions.Outcome;
using Vellezo.Rlcs.Combat.Actions.Outcome.Appliers;
using Vellezo.Rlcs.Combat.Actions.Outcome.Data;
using Vellezo.Rlcs.Combat.Actions.Outcome.Depictors;
using Vellezo.Rlcs.Combat.Actions.Outcome.Messages;
using Vellezo.Rlcs.Combat.Actions.Outcome.Messages.Opening;
using Vellezo.Rlcs.Combat.Messages.Containers;

namespace Vellezo.Rlcs.Combat.Actions.Specific
{
    public class RespiteSpecificAction : ISpecificAction
    {
        private RespiteActionHelper helper;
        private IBasicMessageContainer messageContainer;
        
        public RespiteSpecificAction(
            RespiteActionHelper helper, IBasicMessageContainer messageContainer) 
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

            // Unlike RecoverSpecificAction, this action reads no fatigue cost from its helper in
            // either branch.
            if (helper.RollRespite(performer)) {
                // Respite was successful
                RespiteSuccessfulData data = new RespiteSuccessfulData(performer);

                actionMsgWrapper = new RespiteSuccessfulMessageWrapper(messageContainer.Success, data);
                actionApplier = new RespiteSuccessfulOutcomeApplier(data);
                actionDepictor = new RespiteSuccessfulOutcomeDepictor(data);

            } else {
                // Failed rolling for respite
                FatigueActionData data = new FatigueActionData(performer, 0);

                // Passing zero through FatigueActionData lets the failure share
                // SimpleFailedMessageWrapper with the recover action's failure path.
                actionMsgWrapper = new SimpleFailedMessageWrapper(messageContainer.Failure, data);
                actionApplier = new RespiteFailedOutcomeApplier(data);
                actionDepictor = new RespiteFailedOutcomeDepictor(data);
            }

            // Both branches return the same opening message, which was built before the roll.
            return new ActionOutcome(openMsgWrapper, actionMsgWrapper, actionApplier, actionDepictor);
        }
    }
}
