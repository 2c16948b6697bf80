/*
 * Applies a failed feint. The performer pays fatigue, and the defender is flagged as attacked.
 */
using Vellezo.Rlcs.Combat.Actions.Outcome.Data;

namespace Vellezo.Rlcs.Combat.Actions.Outcome.Appliers
{
    public class FeintFailedOutcomeApplier : IOutcomeApplier
    {
        private FeintFailedData data;

        public FeintFailedOutcomeApplier(FeintFailedData data)
        {
            this.data = data;
        }

        public void Apply()
        {
            data.Performer.Stats.Fatigue += data.FatigueCost;
            // Resisted is true only when a positive stance loss was recorded, so a zero loss
            // leaves the defender's stance untouched.
            if (data.Resisted)
            {
                data.Defender.Stats.Stance -= data.StanceLoss;
            }
            data.Defender.Fighter.WasAttackedSinceLastAction = true;
        }
    }
}
