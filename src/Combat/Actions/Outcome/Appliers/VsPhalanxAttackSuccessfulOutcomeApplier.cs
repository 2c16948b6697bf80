/*
 * Applies a successful attack against a phalanx. The attacker pays fatigue, defeat is checked
 * before health drops, and the target loses health and records the hit. Unlike the ordinary
 * attack, no body-part fatigue is applied.
 */
using Vellezo.Rlcs.Combat.Actions.Outcome.Data;

namespace Vellezo.Rlcs.Combat.Actions.Outcome.Appliers
{
    public class VsPhalanxAttackSuccessfulOutcomeApplier : IOutcomeApplier
    {
        private VsPhalanxAttackSuccessfulData data;

        public VsPhalanxAttackSuccessfulOutcomeApplier(
            VsPhalanxAttackSuccessfulData data)
        {
            this.data = data;
        }

        public void Apply()
        {
            data.Attacker.Stats.Fatigue += data.FatigueCost;
            if (data.Damage >= data.Target.Stats.Health)
            {
                data.Target.OnDefeat(data.Attacker);
            }
            data.Target.Stats.Health -= data.Damage;
            data.Target.Fighter.WasAttackedSinceLastAction = true;
            data.Target.Fighter.SuccessfullyAttacked(data.Attacker.IsThePlayer);
        }
    }
}
