/*
 * Turns a skill value and a multiplier into a training success probability and rolls it with the
 * given random source. Values at or above the base's maximum give zero. Values below the
 * diminishing interval's lower bound get the base's flat chance, and the rest follow the
 * interval's curve. The product with the coefficient is then clamped to the 0 to 1 range.
 */
using Vellezo.Rlcs.Rng;
using UnityEngine;

namespace Vellezo.Rlcs.Characters.Training
{
    /// <summary>
    /// Success chance of a skill training.
    /// </summary>
    [CreateAssetMenu(fileName = "TrainingDifficulty", menuName = "Rlcs/Character/Training/Difficulty")]
    public class TrainingDifficulty : ScriptableObject
    {
        [SerializeField]
        [Tooltip("Success chance below the diminishing interval, and the value from which no training succeeds")]
        private TrainingValueBase valueBase;
        [SerializeField]
        [Tooltip("Values in which the success chance diminishes")]
        private TrainingValueInterval diminishingInterval;

        public bool ExecuteTraining(int skillValue, float coefficient, IRandom random)
        {
            return random.Roll(SuccessChance(skillValue, coefficient));
        }

        /// <summary>
        /// Chance of raising the skill from skillValue, multiplied by coefficient (focus and enhancement).
        /// </summary>
        public float SuccessChance(int skillValue, float coefficient)
        {
            if (skillValue >= valueBase.MaxTrainableValue)
            {
                return 0f;
            }

            float chance = skillValue < diminishingInterval.ValueLowerBound
                ? valueBase.SuccessChance
                : diminishingInterval.Probability(skillValue);

            // Example: a chance of 0.6 with a coefficient of 2 gives 1.2, which is clamped to 1; a
            // negative product is clamped to 0.
            return Mathf.Clamp01(chance * coefficient);
        }

        private void OnValidate()
        {
        }
    }
}
