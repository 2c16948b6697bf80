/*
 * Result of a health recovery, fixed at construction. It carries who regains health, how much, and
 * the cooldown that HealthRecoveryApplier adds to the performer's regulator.
 */
using Vellezo.Rlcs.Characters;

namespace Vellezo.Rlcs.Combat.Actions.Outcome.Data
{
    public class HealthRecoveryData
    {
        private ICharacter performer;
        private int regenHealth;
        private int cooldown;

        public HealthRecoveryData(
            ICharacter performer,
            int regenHealth,
            int cooldown)
        {
            Performer = performer;
            RegenHealth = regenHealth;
            Cooldown = cooldown;
        }

        public ICharacter Performer
        {
            get => performer;
            private set => performer = value;
        }

        public int RegenHealth
        {
            get => regenHealth;
            private set => regenHealth = value;
        }

        public int Cooldown
        {
            get => cooldown;
            private set => cooldown = value;
        }
    }
}
