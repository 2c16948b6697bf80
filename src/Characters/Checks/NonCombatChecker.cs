/*
 * Non-combat checks use a linear probability: a base percent scaled by the mood coefficient, plus
 * the gap between value and difficulty times scoreWeight, divided by 100. IntervalCheck and
 * ThreeWayCheck decide outright outside the low–high band and roll only inside it.
 */
using Vellezo.Rlcs.Characters.Stats;
using Vellezo.Rlcs.Rng;
using UnityEngine;

namespace Vellezo.Rlcs.Characters.Checks
{
    [CreateAssetMenu(fileName = "NonCombatChecker", menuName = "Rlcs/Single/Character/Checkers/NonCombat")]
    public class NonCombatChecker : ScriptableObject, ISimpleScoreChecker, IComplexScoreChecker
    {
        [SerializeField]
        private int basePercentChance;
        [SerializeField, Tooltip("The higher this value, the more important the player's values will be in determining his success")]
        private float scoreWeight;
        [SerializeField]
        private MoodController moodController;

        public float CheckProbability(float currentMeanVal, int difficulty, StatSet stats)
        {
            // Example: base 50, mood coefficient 1, value 12, difficulty 10 and weight 5 give (50
            // + 10) × 0.01 = 0.6. The result is not clamped to 0–1.
            return ((basePercentChance * moodController.GetMoodCoefficient(stats.Mood)) + ((currentMeanVal - difficulty) * scoreWeight)) * 0.01f;
        }

        public bool Check(float currentVal, int difficulty, StatSet stats, IRandom random)
        {
            return random.Roll(CheckProbability(currentVal, difficulty, stats));
        }

        public bool IntervalCheck(float currentMeanVal, int low, int average, int high, StatSet stats, IRandom random)
        {
            // Below low always fails and above high always passes. Values in between, including
            // exactly low or exactly high, roll against average.
            if (currentMeanVal < low)
            {
                return false;
            }

            if (currentMeanVal > high)
            {
                return true;
            }

            return Check(currentMeanVal, average, stats, random);
        }

        public EventOutcome ThreeWayCheck(int currentVal, int low, int average, int high, StatSet stats, IRandom random)
        {
            // The bounds are asymmetric: exactly low is Bad, while exactly high is not Good and
            // goes on to the checks below.
            if (currentVal <= low)
            {
                return EventOutcome.Bad;
            }

            if (currentVal > high)
            {
                return EventOutcome.Good;
            }

            if (currentVal >= average)
            {
                return EventOutcome.Neutral;
            }

            // The cast happens before dividing so the fraction is not truncated, and mood
            // multiplies only the fraction, not the whole term. Example: low 0, average 10, value
            // 4, mood 1 gives 1 − 0.4 = 0.6.
            float badChance = 1 - (float)(currentVal - low) / (average - low) * moodController.GetMoodCoefficient(stats.Mood);
            if (random.Roll(badChance))
            {
                return EventOutcome.Bad;
            }

            return EventOutcome.Neutral;
        }
    }
}
