/*
 * Runs one javelin practice session each time Exercise is called and dispatches the alert it
 * produces. Awake assembles the handler from the player: an executor that rolls against the
 * javelin training difficulty, an improver that adds one point to the javelin skill, a message
 * maker for that increase, the feedback maker, and a recorder that logs failures on the activity
 * tracker as javelin training.
 */
using Vellezo.Rlcs.Characters.Trackers;
using Vellezo.Rlcs.Lull.Exercise;
using Vellezo.Rlcs.Lull.Exercise.Executors;
using Vellezo.Rlcs.Lull.Exercise.FailureRecorders;
using Vellezo.Rlcs.Lull.Exercise.Feedback;
using Vellezo.Rlcs.Lull.Exercise.Handlers;
using Vellezo.Rlcs.Lull.Exercise.Improvers;
using Vellezo.Rlcs.Lull.Exercise.MessageMakers;
using Vellezo.Rlcs.Management.Alerts;
using UnityEngine;

namespace Vellezo.Rlcs.Characters.Training
{
    /// <summary>
    /// Javelin practice: may raise the javelin skill.
    /// </summary>
    internal class JavelinPractice : MonoBehaviour, IExerciser
    {
        [SerializeField]
        private TrainingTextFeedback trainingMessages;
        [SerializeField]
        private ExerciseFeedbackMaker feedbackMaker;

        [Header("Difficulty")]
        [SerializeField]
        private JavelinTraining javelinTraining;

        private IExerciseHandler practiceHandler;

        public void Exercise()
        {
            // Depends on Awake having already built the handler.
            AlertDispatcher.Dispatch(practiceHandler.RunExercise(trainingMessages));
        }

        private void Awake()
        {
            var player = PlayerLocator.GetPlayer();

            practiceHandler = new SingleExerciseHandler(new JavelinExerciseExecutor(javelinTraining, player),
                new SkillExerciseImprover(player.Skills, (skills) => skills.Javelin++),
                new SkillImprovementMessageMaker(trainingMessages.IncreaseMessage, (m) => m.ComposeMessageJavelin),
                feedbackMaker,
                new ExerciseFailureRecorder(player.ActivityTracker, ActivityType.JavelinTraining));
        }

        private void OnValidate()
        {
        }
    }
}
