/*
 * Adds a skill-increase message builder to the exercise feedback texts, so training feedback can
 * be created as an asset from the Rlcs menu.
 */
using Vellezo.Rlcs.Lull.Exercise;
using UnityEngine;

namespace Vellezo.Rlcs.Characters.Training
{
    /// <summary>
    /// Training parameters for feedback strings.
    /// </summary>
    [CreateAssetMenu(fileName = "TrainingMessages", menuName = "Rlcs/Character/Training/Messages")]
    public class TrainingTextFeedback : ExerciseTextFeedback
    {
        [SerializeField]
        private SkillIncreaseMessage increaseMessage;

        public SkillIncreaseMessage IncreaseMessage => increaseMessage;
    }
}
