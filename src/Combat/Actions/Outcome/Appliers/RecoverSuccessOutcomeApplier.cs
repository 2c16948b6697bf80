/*
 * Applies a successful recover. The performer pays the fatigue cost and gains back
 * StanceRecovered.
 */
using Vellezo.Rlcs.Combat.Actions.Outcome.Data;

namespace Vellezo.Rlcs.Combat.Actions.Outcome.Appliers
{
    public class RecoverSuccessOutcomeApplier : IOutcomeApplier
    {
        private RecoverSuccessfulData data;

        public RecoverSuccessOutcomeApplier(RecoverSuccessfulData data)
        {
            this.data = data;
        }

        public void Apply()
        {
            var performer = data.Performer;
            performer.Stats.Fatigue += data.FatigueCost;
            performer.Stats.Stance += data.StanceRecovered;
        }
    }
}
