/*
 * Maps a strength value to a damage multiplier by straight-line interpolation between four
 * breakpoints: min, low, average and max. That multiplier is then applied to base damage, which is
 * floored and raised to at least minDamage.
 */
using UnityEngine;

namespace Vellezo.Rlcs.Characters.Attributes
{
    [CreateAssetMenu(fileName = "StrengthDamageMultiplier", menuName = "Rlcs/Character/StrengthDamageMultiplier")]
    public class StrengthDamageMultiplier : ScriptableObject, IAttributeDamageMultiplier
    {
        [Header("Min Value")]
        [SerializeField] private int minStrength;
        [SerializeField] private float minDamageMultiplier;

        [Header("Low Value")]
        [SerializeField] private int lowStrength;
        [SerializeField] private float lowDamageMultiplier;

        [Header("Average Value")] 
        [SerializeField] private int avgStrength;
        [SerializeField] private float avgDamageMultiplier;

        [Header("Max Value")] 
        [SerializeField] private int maxStrength;
        [SerializeField] private float maxDamageMultiplier;

        [Header("Constraints")]
        [SerializeField][Tooltip("Minimum possible damage after applying strength")]
        private int minDamage;

        public float GetDamageMultiplier(int strengthValue)
        {
            // An interval is chosen by strength. Below low uses min–low, below average uses
            // low–average, and anything else uses average–max. For example, with low 10 at 1.0 and
            // average 20 at 1.5, strength 15 gives 1.25.
            if (strengthValue < lowStrength)
                return CoefficientByStrength(strengthValue, minStrength, lowStrength, 
                    minDamageMultiplier, lowDamageMultiplier);
            if (strengthValue < avgStrength)
                return CoefficientByStrength(strengthValue, lowStrength, avgStrength, 
                    lowDamageMultiplier, avgDamageMultiplier);
            
            return CoefficientByStrength(strengthValue, avgStrength, maxStrength, 
                avgDamageMultiplier, maxDamageMultiplier);
        }

        public int GetDamage(int strengthValue, int baseDamage)
        {
            // Base 5 times 1.25 is 6.25, floored to 6. If the floored value falls below minDamage,
            // minDamage is returned instead.
            return Mathf.Max(Mathf.FloorToInt(baseDamage * GetDamageMultiplier(strengthValue)), minDamage);
        }

        private float CoefficientByStrength(int strength, int strIntervalMin, int strIntervalMax, 
            float coeffIntervalMin, float coeffIntervalMax)
        {
            // Mathf.Lerp clamps its fraction to 0..1, so strength under minStrength yields
            // minDamageMultiplier and strength over maxStrength yields maxDamageMultiplier.
            return Mathf.Lerp(coeffIntervalMin, coeffIntervalMax, 
                (float) (strength - strIntervalMin) / (strIntervalMax - strIntervalMin));
        }
    }
}
