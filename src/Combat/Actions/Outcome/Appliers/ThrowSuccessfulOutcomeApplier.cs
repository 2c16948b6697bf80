/*
 * Applies a successful throw. The attacker consumes a javelin and pays fatigue, the target may be
 * defeated, gains body-part fatigue, loses health and records the hit.
 */
using Vellezo.Rlcs.Combat.Actions.Outcome.Data;

namespace Vellezo.Rlcs.Combat.Actions.Outcome.Appliers
{
    public class ThrowSuccessfulOutcomeApplier : IOutcomeApplier
    {
        private ThrowSuccessfulData data;

        public ThrowSuccessfulOutcomeApplier(ThrowSuccessfulData data)
        {
            this.data = data;
        }

        public void Apply()
        {
            data.Attacker.Inventory.ConsumeJavelin();
            data.Attacker.Stats.Fatigue += data.FatigueCost;
            // Defeat is judged against health before it is lowered, so damage equal to health
            // defeats. Here body-part fatigue is added before health drops, the reverse of the
            // melee attack applier.
            if (data.Damage >= data.Target.Stats.Health)
            {
                data.Target.OnDefeat(data.Attacker);
            }
            if (data.BpTarget.HasFatigueDamage)
            {
                data.Target.Stats.Fatigue += data.BpTarget.FatigueDamage(data.Damage);
            }
            data.Target.Stats.Health -= data.Damage;
            data.Target.Fighter.WasAttackedSinceLastAction = true;
            data.Target.Fighter.SuccessfullyAttacked(data.Attacker.IsThePlayer);
        }
    }
}
