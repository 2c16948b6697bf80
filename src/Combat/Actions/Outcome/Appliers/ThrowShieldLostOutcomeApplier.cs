/*
 * Applies a throw that costs the target its shield. The attacker uses a javelin and pays fatigue,
 * and null is passed to the target's HoldShield.
 */
using Vellezo.Rlcs.Combat.Actions.Outcome.Data;

namespace Vellezo.Rlcs.Combat.Actions.Outcome.Appliers
{
    public class ThrowShieldLostOutcomeApplier : IOutcomeApplier
    {
        private ThrowShieldLostData data;

        public ThrowShieldLostOutcomeApplier(ThrowShieldLostData data)
        {
            this.data = data;
        }

        public void Apply()
        {
            data.Attacker.Inventory.ConsumeJavelin();
            data.Attacker.Stats.Fatigue += data.FatigueCost;
            data.Target.Inventory.HoldShield(null);
        }
    }
}
