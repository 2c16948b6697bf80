/*
 * Runs a gym workout for the player. Awake builds the exercise handler from two potential
 * benefits, strength and constitution, made by a factory bound to the player, the difficulty asset
 * and the increase message. It also adds a recorder that logs failures as workout activity on the
 * player's tracker. Exercise runs the handler with the training messages and dispatches the alert
 * it returns, so it needs Awake to have run first.
 */
using System.Collections.Generic;
using UnityEngine;
using Vellezo.Rlcs.Lull.Exercise.Handlers;
using Vellezo.Rlcs.Lull.Exercise.FailureRecorders;
using Vellezo.Rlcs.Characters.Attributes;
using Vellezo.Rlcs.Lull.Exercise.Feedback;
using Vellezo.Rlcs.Management.Alerts;

namespace Vellezo.Rlcs.Characters.Workout
{
  internal class GymWorkout : MonoBehaviour, Lull.Exercise.IExerciser
    {
        [SerializeField]
        private WourkoutTextFeedback trainingMessages;
        [SerializeField]
        private ExerciseFeedbackMaker feedbackMaker;


        [Header("Difficulty")]
        [SerializeField]
        WorkoutDifficulty workoutDifficulty;
        private IExerciseHandler workoutHandler;

        public void Exercise()
        {
            AlertDispatcher.Dispatch(workoutHandler.RunExercise(trainingMessages));
            // Logs the player's strength after the exercise, for checking in the console.
            Debug.Log("STR: " + PlayerLocator.GetPlayer().Attributes.Strength);
        }



        private void Awake()
        {
            // Initialize workout handler.
            var workoutBenefits = new List<PotentialBenefit>();

            var player = PlayerLocator.GetPlayer();

            var benefitFactory = new PotentialAttributeBenefitFactory(player, workoutDifficulty, trainingMessages.IncreaseMessage);

            // Each benefit gets four lambdas: read the current value, read it from the initial
            // attributes, raise it by one, and pick that attribute's message composer.
            workoutBenefits.Add(benefitFactory.MakeBenefit(
                (attributes) => attributes.Strength,
                (initialAttrs) => initialAttrs.Strength,
                (attributes) => attributes.Strength++,
                (m) => m.ComposeMessageStrength));

            workoutBenefits.Add(benefitFactory.MakeBenefit(
                (attributes) => attributes.Constitution,
                (initialAttrs) => initialAttrs.Constitution,
                (attributes) => attributes.Constitution++,
                (m) => m.ComposeMessageConstitution));

            IExerciseFailureRecorder failureRecorder = new ExerciseFailureRecorder(player.ActivityTracker, Characters.Trackers.ActivityType.Workout);

            // The handler receives the benefits in list order, strength first.
            workoutHandler = new MultiExerciseHandler(workoutBenefits, feedbackMaker, failureRecorder);
        }



        private void OnValidate()
        {

        }
    }
}
