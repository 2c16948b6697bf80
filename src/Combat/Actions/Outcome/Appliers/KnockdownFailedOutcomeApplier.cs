/*
 * Applies a failed knockdown. The attacker always pays fatigue and loses AttackerStanceLoss.
 */
using Vellezo.Rlcs.Combat.Actions.Outcome.Data;

namespace Vellezo.Rlcs.Combat.Actions.Outcome.Appliers
{
    public class KnockdownFailedOutcomeApplier : IOutcomeApplier
    {
        private KnockdownFailedData data;

        public KnockdownFailedOutcomeApplier(KnockdownFailedData data)
        {
            this.data = data;
        }

        public void Apply()
        {
            data.Attacker.Stats.Fatigue += data.FatigueCost;
            data.Attacker.Stats.Stance -= data.AttackerStanceLoss;
            // The defender loses stance only when DefenderStanceLoss is positive, but is flagged
            // as attacked either way.
            if (data.Resisted)
            {
                data.Defender.Stats.Stance -= data.DefenderStanceLoss;
            }
            data.Defender.Fighter.WasAttackedSinceLastAction = true;
        }
    }
}
