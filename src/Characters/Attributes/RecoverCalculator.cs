/*
 * Turns an attribute value plus fatigue level, mood and a failure streak into a recovery
 * probability, and an attribute value into a recovered quantity. Chance starts from a linear base
 * and scales it by fatigue and mood coefficients from the referenced controllers. It then adds a
 * bonus that grows with each failure beyond minFailures, but only while fatigue is below 3.
 */
using Vellezo.Rlcs.Characters.Stats;
using UnityEngine;

namespace Vellezo.Rlcs.Characters.Attributes
{
    [CreateAssetMenu(fileName = "RecoverCalculator", menuName = "Rlcs/Character/RecoverCalculator")]
    public class RecoverCalculator : ScriptableObject
    {
        [Header("Recovery Chance"), SerializeField, Tooltip("This is the minimum recovery chance, no matter how bad the character's values are"), Range(0, 1)]
        private float baseChance;
        [SerializeField, Tooltip("The character's values will be divided by this when calculating the recovery chance")]
        private float chanceDivisor;
        [SerializeField]
        private FatigueController fatigueController;
        [SerializeField]
        private MoodController moodController;

        [Space(10), Header("Chances increase")]
        [SerializeField, Tooltip("Above this number of failures, the chance of success is increased")]
        private int minFailures;
        [SerializeField, Tooltip("After min failures, the chance is increased by this value, reduced by the current level of fatigue"), Range(0, 1)]
        private float baseChanceIncrease;

        [Space(10), Header("Recovered Qty"), SerializeField, Range(0, 1), Tooltip("This is the minimum recovered quantity, no matter how bad the character's values are")]
        private float baseQuantity;
        [SerializeField, Tooltip("The character's values will be divided by this when calculating the recovered stance quantity")]
        private float quantityDivisor;

        public float Chance(float attrValue, int fatigueLevel, int mood, int consecutiveFailures)
        {
            // Example: baseChance 0.2, attribute 30 and chanceDivisor 100 give 0.5; fatigue and
            // mood coefficients of 0.8 and 1 scale that to 0.4.
            float chance = baseChance + attrValue / chanceDivisor;
            chance *= fatigueController.GetFatigueCoefficient(fatigueLevel) * moodController.GetMoodCoefficient(mood);
            if (consecutiveFailures > minFailures && fatigueLevel < 3)
            {
                // Level 0 maps to 1 so the divisor is never zero; levels 1 and 2 divide the bonus
                // by 2 and 4. Example: baseChanceIncrease 0.1, minFailures 2, four failures and
                // fatigue 1 add 0.1 / 2 × 2 = 0.1.
                int squaredLevel = fatigueLevel > 0 ? fatigueLevel * 2 : 1;
                chance += (baseChanceIncrease / squaredLevel) * (consecutiveFailures - minFailures);
            }
            Debug.Log("Recovery chance: " + chance);
            // The result is not clamped, so depending on configuration it can exceed 1 or fall
            // below 0.
            return chance;
        }

        public float RecoverQuantity(float attrValue)
        {
            // Example: baseQuantity 0.1, attribute 20 and quantityDivisor 50 give 0.1 + 0.4 = 0.5,
            // again with no clamp.
            return baseQuantity + attrValue / quantityDivisor;
        }

        private void OnValidate()
        {
        }
    }
}
