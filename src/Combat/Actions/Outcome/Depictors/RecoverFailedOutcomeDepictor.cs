/*
 * Depicts a failed recovery for one character with the same Recover animation as the successful
 * case and no sound. Completion follows when that animation finishes.
 */
using Vellezo.Rlcs.Combat.Actions.Outcome.Data;
using Vellezo.Rlcs.Combat.Actions.Outcome.Depictors.Listeners;

namespace Vellezo.Rlcs.Combat.Actions.Outcome.Depictors
{
    public class RecoverFailedOutcomeDepictor : OutcomeDepictor
    {
        private FatigueActionData data;

        public RecoverFailedOutcomeDepictor(FatigueActionData data)
        {
            this.data = data;
        }

        public override void Depict()
        {
            ListenForCompletion(new SingleDepictionFinishListener(data.Performer.Fighter.Depiction));

            data.Performer.Fighter.Depiction.Recover();
        }
    }
}
