/*
 * Applies a failed attack. The attacker pays the fatigue cost and loses the rolled stance, and the
 * target is flagged as attacked since its last action.
 */
using Vellezo.Rlcs.Combat.Actions.Outcome.Data;

namespace Vellezo.Rlcs.Combat.Actions.Outcome.Appliers
{
    public class AttackFailedOutcomeApplier : IOutcomeApplier
    {
        private AttackFailedData data;

        public AttackFailedOutcomeApplier(AttackFailedData data)
        {
            this.data = data;
        }

        public void Apply()
        {
            data.Attacker.Stats.Fatigue += data.FatigueCost;
            data.Attacker.Stats.Stance -= data.StanceLoss;
            data.Target.Fighter.WasAttackedSinceLastAction = true;
        }
    }
}
