/*
 * Wires a UI button so that one click performs an exercise: the IExerciser on the same object runs
 * it, the player's activity tracker counts one more exercise of the configured type, and one turn
 * is spent. A TurnButtonMonitor is created for the turn runner and button and started at Awake.
 */
using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.Characters.Trackers;
using Vellezo.Rlcs.Common.UI;
using Vellezo.Rlcs.Interface.Localization;
using Vellezo.Rlcs.Lull.Exercise.Executors;
using Vellezo.Rlcs.Lull.Exercise.FailureRecorders;
using Vellezo.Rlcs.Lull.Exercise.Handlers;
using Vellezo.Rlcs.Lull.Exercise.Improvers;
using Vellezo.Rlcs.Lull.Exercise.MessageMakers;
using Vellezo.Rlcs.Lull.Turns;
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Rlcs.Lull.Exercise.UI
{
    /// <summary>
    /// Both components are fetched with GetComponent in Awake, so they must sit on this same
    /// object.
    /// </summary>
    [RequireComponent(typeof(IExerciser))]
    [RequireComponent(typeof(Button))]
    public class ExerciseButton : MonoBehaviour
    {
        [SerializeField] private TurnRunner turnRunner;
        [SerializeField] private ActivityType exerciseType;

        private TurnButtonMonitor turnButtonMonitor;

        private void Awake()
        {
            var exerciser = GetComponent<IExerciser>();
            var button = GetComponent<Button>();

            // Listeners are added in this order, so the exercise runs before the tracker update
            // and the turn spend.
            button.onClick.AddListener(() => { exerciser.Exercise(); });
            // The player is looked up at click time rather than cached in Awake.
            button.onClick.AddListener(() => { PlayerLocator.GetPlayer().ActivityTracker.MoreExercise(exerciseType); });
            button.onClick.AddListener(() => { turnRunner.SpendTurns(1); });
            turnButtonMonitor = new TurnButtonMonitor(turnRunner, button);
            turnButtonMonitor.StartMonitoring();
        }

        private void OnValidate()
        {
        }
    }
}
