/*
 * A ScriptableObject asset created from the Rlcs/Character/Workout/Messages menu. It adds to the
 * shared exercise feedback the attribute-increase message that GymWorkout hands to its benefit
 * factory.
 */
using Vellezo.Rlcs.Lull.Exercise;
using UnityEngine;

namespace Vellezo.Rlcs.Characters.Workout
{
    [CreateAssetMenu(fileName = "WorkoutMessages", menuName = "Rlcs/Character/Workout/Messages")]
    public class WourkoutTextFeedback : ExerciseTextFeedback
    {
        [SerializeField]
        private AttributeIncreaseMessage increaseMessage;
        public AttributeIncreaseMessage IncreaseMessage { get { return increaseMessage; } }
    }
}
