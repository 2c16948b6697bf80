/*
 * Applies a failed throw. A javelin is consumed and fatigue is paid in every case.
 */
using Vellezo.Rlcs.Combat.Actions.Outcome.Data;

namespace Vellezo.Rlcs.Combat.Actions.Outcome.Appliers
{
    public class ThrowFailedOutcomeApplier : IOutcomeApplier
    {
        private ThrowFailedData data;

        public ThrowFailedOutcomeApplier(ThrowFailedData data)
        {
            this.data = data;
        }

        public void Apply()
        {
            data.Attacker.Inventory.ConsumeJavelin();
            data.Attacker.Stats.Fatigue += data.FatigueCost;
            // On a failed approach, the attacker itself loses stance and is flagged as attacked,
            // not the target.
            if (data.FailedApproach)
            {
                data.Attacker.Stats.Stance -= data.StanceLoss;
                data.Attacker.Fighter.WasAttackedSinceLastAction = true;
            }
        }
    }
}
