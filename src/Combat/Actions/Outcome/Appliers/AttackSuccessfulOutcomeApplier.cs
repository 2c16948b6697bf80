/*
 * Applies a successful attack. The attacker pays fatigue, the target loses health and may gain
 * fatigue from the struck body part, and the target's fighter records the hit.
 */
using Vellezo.Rlcs.Combat.Actions.Outcome.Data;

namespace Vellezo.Rlcs.Combat.Actions.Outcome.Appliers
{
    public class AttackSuccessfulOutcomeApplier : IOutcomeApplier
    {
        private AttackSuccessfulData data;

        public AttackSuccessfulOutcomeApplier(AttackSuccessfulData data)
        {
            this.data = data;
        }

        public void Apply()
        {
            data.Attacker.Stats.Fatigue += data.FatigueCost;
            // Checked before health is lowered, so damage equal to current health also defeats: 5
            // damage against 5 health calls OnDefeat.
            if (data.Damage >= data.Target.Stats.Health)
            {
                data.Target.OnDefeat(data.Attacker);
            }
            data.Target.Stats.Health -= data.Damage;
            // Extra fatigue is derived from the damage dealt, and only for body parts that carry
            // fatigue damage.
            if (data.BpTarget.HasFatigueDamage)
            {
                data.Target.Stats.Fatigue += data.BpTarget.FatigueDamage(data.Damage);
            }

            data.Target.Fighter.WasAttackedSinceLastAction = true;
            data.Target.Fighter.SuccessfullyAttacked(data.Attacker.IsThePlayer);
        }
    }
}
