/*
 * Applies a failed recover. The performer pays fatigue, and the fighter's recover counter records
 * another consecutive failure.
 */
using Vellezo.Rlcs.Combat.Actions.Outcome.Data;

namespace Vellezo.Rlcs.Combat.Actions.Outcome.Appliers
{
    public class RecoverFailedOutcomeApplier : IOutcomeApplier
    {
        private FatigueActionData data;

        public RecoverFailedOutcomeApplier(FatigueActionData data)
        {
            this.data = data;
        }

        public void Apply()
        {
            data.Performer.Stats.Fatigue += data.FatigueCost;
            data.Performer.Fighter.RecoverCounter.IncreaseConsecutiveFailures();
        }
    }
}
