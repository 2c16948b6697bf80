/*
 * Turns a base value into an attack or defense score. The base value is put through an exponential
 * curve, then multiplied by the fatigue, mood and stance coefficients and the caller's
 * coefficient. Attitude then scales that shared score up for attack and down for defense by the
 * same fraction.
 */
using Vellezo.Rlcs.Characters.Stats;
using UnityEngine;

namespace Vellezo.Rlcs.Combat.ScoreCalculators
{
    [CreateAssetMenu(fileName = "CombatScoreCalculator", menuName = "Rlcs/Single/Combat/ScoreCalculator")]
    public class CombatScoreCalculator : ScriptableObject
    {
        [SerializeField, Tooltip("This is used to mitigate the score calculation. The higher the value, the lower the difference in score between two base values")]
        private float scoreDampener;
        [SerializeField, Tooltip("When the Stance value is 0, this is the used score multiplier")]
        private float stanceCoeffLowerBound;
        [SerializeField]
        private FatigueController fatigueController;
        [SerializeField]
        private MoodController moodController;
        public float CalculateAttackScore(float baseValue, StatSet stats, float coefficient)
        {
            float invariantScore = CalculateInvariantScore(baseValue, stats, coefficient);
            // With invariantScore 10 and Attitude 0.2, attack is 12 and defense would be 8. An
            // Attitude of 1 doubles attack and zeroes defense.
            return invariantScore + invariantScore * stats.Attitude;
        }
        public float CalculateDefenseScore(float baseValue, StatSet stats, float coefficient)
        {
            float invariantScore = CalculateInvariantScore(baseValue, stats, coefficient);
            return invariantScore - invariantScore * stats.Attitude;
        }
        private float CalculateInvariantScore(float baseValue, StatSet stats, float coefficient)
        {
            // The factors are all multiplied together, so any coefficient of 0 makes both scores
            // 0.
            return CalculateScore(baseValue) * fatigueController.GetFatigueCoefficient(stats.GetFatigueLevel()) * moodController.GetMoodCoefficient(stats.Mood) * stats.GetStanceCoefficient(stanceCoeffLowerBound) * coefficient;
        }
        private float CalculateScore(float baseValue)
        {
            // With scoreDampener 20, base 40 gives e² ≈ 7.39 and base 20 gives e¹ ≈ 2.72. A larger
            // dampener narrows that ratio. A dampener of 0 makes the exponent infinite or NaN.
            return Mathf.Exp(baseValue / scoreDampener);
        }

        private void OnValidate()
        {
        }
    }
}
