/*
 * Applies a failed attack against a phalanx. The performer pays fatigue and loses stance, and the
 * victim is only flagged as attacked, with no hit recorded.
 */
using Vellezo.Rlcs.Combat.Actions.Outcome.Data;

namespace Vellezo.Rlcs.Combat.Actions.Outcome.Appliers
{
    public class VsPhalanxFailedOutcomeApplier : IOutcomeApplier
    {
        private StanceLossActionData data;

        public VsPhalanxFailedOutcomeApplier(
            StanceLossActionData data)
        {
            this.data = data;
        }

        public void Apply()
        {
            data.Performer.Stats.Fatigue += data.FatigueCost;
            data.Performer.Stats.Stance -= data.StanceLoss;
            data.Victim.Fighter.WasAttackedSinceLastAction = true;
        }
    }
}
