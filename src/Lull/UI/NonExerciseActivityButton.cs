/*
 * Button that starts a non-exercise activity through the IActivityPerformer on the same object. On
 * each click it hands the performer a new NoExercisePostActivityProcessor, which tracks the
 * activity and spends one turn. Whether the button can be pressed depends on the player's money
 * against the performer's requirement and on whether time is over. A TurnButtonMonitor started in
 * Awake also watches the turn runner for this button.
 */
using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.Characters.Trackers;
using Vellezo.Rlcs.Common.UI;
using Vellezo.Rlcs.Lull.Turns;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Rlcs.Lull.UI
{
    [RequireComponent(typeof(Button))]
    [RequireComponent(typeof(IActivityPerformer))]
    public class NonExerciseActivityButton : MonoBehaviour
    {

        [SerializeField] private TurnRunner turnRunner;
        [SerializeField] private ActivityType activityType;

        private TurnButtonMonitor turnButtonMonitor;
        private Button btnActivity;
        private IPlayer player;
        private IActivityPerformer performer;

        private void Awake()
        {
            btnActivity = GetComponent<Button>();
            performer = GetComponent<IActivityPerformer>();
            player = PlayerLocator.GetPlayer();
            btnActivity.onClick.AddListener(() =>
            {
                performer.Perform(player,
                                  new NoExercisePostActivityProcessor(player,
                                                                      turnRunner,
                                                                      activityType));
            });
            turnButtonMonitor = new TurnButtonMonitor(turnRunner, btnActivity);
            turnButtonMonitor.StartMonitoring();
        }

        /// <summary>
        /// Rechecks on enable because wealth may have changed while OnDisable had removed the
        /// listener.
        /// </summary>
        private void OnEnable()
        {
            ProcessMoneyRequirement();
            player.Money.WealthChanged += Money_WealthChanged;
        }


        private void OnDisable()
        {
            player.Money.WealthChanged -= Money_WealthChanged;
        }

        private void Money_WealthChanged(object sender, EventArgs e)
        {
            ProcessMoneyRequirement();
        }

        /// <summary>
        /// Negative wealth counts as 0: with wealth -20 the button works for a requirement of 0 but
        /// not for one of 5.
        /// </summary>
        private void ProcessMoneyRequirement()
        {
            bool areMoneyRequirementsFilled = Mathf.Max(player.Money.Wealth, 0) >=
                                               performer.GetMoneyRequirement();
            btnActivity.interactable = areMoneyRequirementsFilled && !turnRunner.IsTimeOver;
        }


        private void OnValidate()
        {

        }
    }
}
