/*
 * Gives a workout's success chance from how far a value has risen above its starting value, using
 * the gain interval's curve, and rolls it.
 */
using Vellezo.Rlcs.Characters.Training;
using Vellezo.Rlcs.Rng;
using UnityEngine;

namespace Vellezo.Rlcs.Characters.Workout
{
    [CreateAssetMenu(fileName = "WorkoutDifficulty", menuName = "Rlcs/Character/Workout/Difficulty")]
    public class WorkoutDifficulty : ScriptableObject
    {
        [SerializeField, Tooltip("Success chance by the points gained over the starting value: it diminishes from the lower to the upper bound")]
        private TrainingValueInterval gainInterval;

        public bool ExecuteWorkout(int currentValue, int startingValue, IRandom random)
        {
            return random.Roll(WorkoutChance(currentValue, startingValue));
        }

        public float WorkoutChance(int currentValue, int startingValue)
        {
            // Example: a current value of 12 from a start of 10 looks up the chance at a gain of
            // 2; a value below its start passes a negative gain.
            return gainInterval.Probability(currentValue - startingValue);
        }

        private void OnValidate()
        {
        }
    }
}
