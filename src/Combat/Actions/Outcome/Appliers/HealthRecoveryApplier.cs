/*
 * Applies a health recovery. The performer's health rises by RegenHealth, and the cooldown is
 * added to that fighter's cooldown regulator.
 */
using Vellezo.Rlcs.Combat.Actions.Outcome.Data;

namespace Vellezo.Rlcs.Combat.Actions.Outcome.Appliers
{
    public class HealthRecoveryApplier : IOutcomeApplier
    {
        private HealthRecoveryData data;

        public HealthRecoveryApplier(HealthRecoveryData data)
        {
            this.data = data;
        }

        public void Apply()
        {
            data.Performer.Stats.Health += data.RegenHealth;
            data.Performer.Fighter.CooldownRegulator.AddCooldown(data.Cooldown);
        }
    }
}
