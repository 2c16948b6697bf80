/*
 * Computes check probabilities as a ratio of exponential scores, score / (score + opposing score),
 * either against a fixed difficulty or against an opponent. A character's score is exp(value /
 * scoreDampener) scaled by fatigue and mood coefficients and by a stance coefficient from its
 * StatSet. Each Check overload rolls the matching probability with the supplied IRandom.
 */
using Vellezo.Rlcs.Characters.Stats;
using Vellezo.Rlcs.Rng;
using UnityEngine;

namespace Vellezo.Rlcs.Characters.Checks
{
    [CreateAssetMenu(fileName = "InCombatChecker", menuName = "Rlcs/Single/Character/Checkers/InCombat")]
    public class InCombatChecker : ScriptableObject, ISimpleScoreChecker, IOppositeScoreChecker
    {
        [SerializeField, Tooltip("This is used to mitigate the score calculation. The higher the value, the lower the difference in score between two base values")]
        private float scoreDampener;
        [SerializeField, Tooltip("When the Stance value is 0, this is the coefficient multiplied by the check score. Otherwise, it's interpolated between this value and 1"), Range(0.1f, 1)]
        private float stanceScoreCoefficentLBound;
        [SerializeField]
        private FatigueController fatigueController;
        [SerializeField]
        private MoodController moodController;

        public float CheckProbability(float currentMeanVal, int difficulty, StatSet stats)
        {
            float currentScore = CalculateScore(currentMeanVal, stats);
            // The difficulty is scored without any coefficients, so fatigue, mood and stance only
            // ever weaken or strengthen the acting side.
            float difficultyScore = CalculateScore(difficulty);
            return GetChance(currentScore, difficultyScore);
        }

        public bool Check(float currentMeanVal, int difficulty, StatSet stats, IRandom random)
        {
            return random.Roll(CheckProbability(currentMeanVal, difficulty, stats));
        }

        public float CheckProbability(float currentMeanVal, float opposingMeanVal, StatSet currentStats, StatSet opposingStats)
        {
            float currentScore = CalculateScore(currentMeanVal, currentStats);
            float opposingScore = CalculateScore(opposingMeanVal, opposingStats);
            return GetChance(currentScore, opposingScore);
        }

        public bool Check(float currentMeanVal, float opposingMeanVal, StatSet currentStats, StatSet opposingStats, IRandom random)
        {
            return random.Roll(CheckProbability(currentMeanVal, opposingMeanVal, currentStats, opposingStats));
        }

        private float CalculateScore(float baseValue, StatSet stats)
        {
            // All three coefficients multiply, so a coefficient of 0 drives the score, and against
            // a positive difficulty score the chance, to 0.
            return CalculateScore(baseValue) * fatigueController.GetFatigueCoefficient(stats.GetFatigueLevel()) * moodController.GetMoodCoefficient(stats.Mood) * stats.GetStanceCoefficient(stanceScoreCoefficentLBound);
        }

        private float CalculateScore(float baseValue)
        {
            // A larger scoreDampener flattens differences. With dampener 10, values 20 and 10 give
            // e² and e¹, so under equal conditions the stronger side wins about 0.73 of the time.
            return Mathf.Exp(baseValue / scoreDampener);
        }

        private float GetChance(float score, float difficultyScore)
        {
            // For positive scores the result lies strictly between 0 and 1, and equal scores give
            // exactly 0.5.
            return score / (score + difficultyScore);
        }
    }
}
