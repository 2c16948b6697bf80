/*
 * Builds a health-recovery outcome for the performer with no roll, so it always takes the success
 * path. The helper's regenerate quantity and cooldown go into one HealthRecoveryData shared by the
 * message, applier and depictor.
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
    public class PhalanxRegenerateSpecificAction : ISpecificAction
    {
        private PhalanxRegenerateActionHelper helper;
        private IBasicMessageContainer messageContainer;

        public PhalanxRegenerateSpecificAction(
            PhalanxRegenerateActionHelper helper, IBasicMessageContainer messageContainer)
        {
            this.helper = helper;
            this.messageContainer = messageContainer;
        }

        public IActionOutcome Act(ICharacter performer)
        {
            // Only the performer appears in the opening message because no target is involved.
            IMessageWrapper openMsgWrapper = new SimpleOpeningMessageWrapper(performer, messageContainer.Opening);
            IMessageWrapper actionMsgWrapper;
            IOutcomeApplier actionApplier;
            IOutcomeDepictor actionDepictor;

            // RegenerateQuantity is called once here, so the single value it returns is both what
            // the message reports and what the applier uses. Cooldown is read as a property.
            HealthRecoveryData data =
                    new HealthRecoveryData(performer, helper.RegenerateQuantity(), helper.Cooldown);

            actionMsgWrapper = new HealthRecoveryMessageWrapper(messageContainer.Success, data);
            actionApplier = new HealthRecoveryApplier(data);
            actionDepictor = new HealthRecoveryOutcomeDepictor(data, helper.Sound);

            return new ActionOutcome(openMsgWrapper, actionMsgWrapper, actionApplier, actionDepictor);
        }
    }
}
