/*
 * An asset holding ranges for damage a character has already taken when it appears. Each Apply
 * method rolls within its own min/max pair using the supplied random source and changes one stat
 * in the given StatSet.
 */
using Vellezo.Rlcs.Characters.Stats;
using Vellezo.Rlcs.Rng;
using UnityEngine;

namespace Vellezo.Rlcs.Characters.Generators.Spawn
{
    [CreateAssetMenu(fileName = "PriorDamage", menuName = "Rlcs/Character/Randomizer/PriorDamage")]
    public class PriorDamage : ScriptableObject, IPriorDamage
    {
        [SerializeField]
        private int healthDamageMin;
        [SerializeField]
        private int healthDamageMax;
        [SerializeField]
        private float stanceDamageMin;
        [SerializeField]
        private float stanceDamageMax;
        [SerializeField]
        private int fatigueMin;
        [SerializeField]
        private int fatigueMax;

        public void ApplyHealthDamage(StatSet stats, IRandom random)
        {
            // Health is floored at 1, so prior damage cannot leave the character at zero or below.
            // For example, Health 10 with a roll of 15 becomes 1.
            stats.Health = Mathf.Max(1, stats.Health - random.RollInterval(healthDamageMin, healthDamageMax));
        }

        public void ApplyStanceLoss(StatSet stats, IRandom random)
        {
            // Unlike health, stance is reduced here with no lower clamp.
            stats.Stance -= random.RollInterval(stanceDamageMin, stanceDamageMax);
        }

        public void ApplyFatigue(StatSet stats, IRandom random)
        {
            // Fatigue is added to the current value with no clamp, so any earlier fatigue adds up
            // with this roll.
            stats.Fatigue += random.RollInterval(fatigueMin, fatigueMax);
        }
    }
}
