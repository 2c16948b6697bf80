using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.Dialogue;
using Vellezo.Rlcs.Interface.Localization;
using Vellezo.Rlcs.Lull.Happenings;
using Vellezo.Rlcs.Lull.Happenings.ActivityBound;
using Vellezo.Rlcs.Lull.Happenings.OpinionBased;
using Vellezo.Rlcs.Lull.Recovery;
using Vellezo.Rlcs.Lull.UI;
using Vellezo.Rlcs.Management.Alerts;
using Vellezo.Rlcs.Management.Persistence.Data;
using Vellezo.Rlcs.Rng;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;

namespace Vellezo.Rlcs.Lull.Turns
{
    /// <summary>
    /// Counts turns down from totalTurns and, on each spend, runs pay checks, recovery, opinion
    /// incidents and at most one happening.
    /// </summary>
    public class TurnRunner : MonoBehaviour
    {
        #region Editor fields
        [SerializeField]
        private string outOfTurnsText;
        [SerializeField, Tooltip("Text to show on happenings")]
        private string happeningText;

        [Space(10)]
        [Header("Seasons")]
        [SerializeField]
        private ColdSeasonTracker coldSeasonTracker;

        [Space(10)]
        [Header("Controls")]
        [SerializeField]
        private TurnSlider turnSlider;

        [Space(10)]
        [Header("Pay")]
        [SerializeField]
        private PayHandler payHandler;

        [Space(10)]
        [Header("Health recovery")]
        [SerializeField]
        private HealthRecoverySettings healthRecoverySettings;
        [SerializeField]
        private InfectionRiskSettings infectionRiskSettings;
        #endregion

        private int minTurns, maxTurns;
        private RandomHappeningSelector randomHappeningsSelector;
        private ForagingHappeningSelector foragingHappeningSelector;
        private TraitBasedHappeningSelector traitBasedHappeningSelector;
        private OpinionIncidentSelector opinionIncidentsSelector;

        #region Properties
        /// <summary>
        /// Turns remaining until drifting happens.
        /// </summary>
        private int RemainingTurns 
        { 
            get => remainingTurns; 

            set
            {
                remainingTurns = value;
                // Turn numbers are derived from the remaining count. With 30 total and 28
                // remaining, currentTurn is 2.
                currentTurn = totalTurns - remainingTurns;
                coldSeasonTracker.IsColdSeasonYet(currentTurn);
                // Fires on every set while time is over, so each further lost turn repeats the
                // event and alert. With currentTurn 0 it never fires, including when totalTurns is
                // still 0.
                if (IsTimeOver)
                {
                    TimeIsOver?.Invoke(this, null);
                    AlertDispatcher.Dispatch(TranslationLocator.Translator.LocalizeKey(outOfTurnsText));
                }
            }
        }

        /// <summary>
        /// Specifies if the turn runner has fully run its course and the player is now drifting.
        /// </summary>
        public bool IsTimeOver => currentTurn > 0 && RemainingTurns <= 0;
        #endregion

        private int totalTurns, remainingTurns, currentTurn;
        private IEnumerable<int> payTurns;
        private int[] randomHappeningAllocatedTurns;
        private int[] foragingAllocatedTurns;
        private List<string> pickedTraitBased;
        private IHealthRecovery healthRecovery;

        #region Events
        public event EventHandler TurnConsumed;
        public event EventHandler TimeIsOver;
        #endregion

        #region Public methods
        /// <summary>
        /// Prepares turn runner for the first game start.
        /// </summary>
        /// <param name="turnLengthData">Information about allowed turn lengths etc.</param>
        /// <param name="randomHappeningsSelector">Utility for selecting when to run each random happening.</param>
        /// <param name="foragingHappeningSelector">Utility for selecting when to run the foraging happening.</param>
        /// <param name="traitBasedHappeningSelector">Utility for selecting trait-based happenings.</param>
        /// <param name="opinionIncidentsSelector">Utility for selecting opinion-based happenings.</param>
        public void InitTurnRunner(TurnInitLengthData turnLengthData,
                                   RandomHappeningSelector randomHappeningsSelector,
                                   ForagingHappeningSelector foragingHappeningSelector,
                                   TraitBasedHappeningSelector traitBasedHappeningSelector,
                                   OpinionIncidentSelector opinionIncidentsSelector)
        {
            minTurns = turnLengthData.MinTurns;
            maxTurns = turnLengthData.MaxTurns;
            coldSeasonTracker.InitSeason(turnLengthData.ColdSeasonStart, turnLengthData.ColdSeasonEnd);
            // Copied into a new list, so later changes to the init data's collection do not reach
            // it.
            payTurns = new List<int>(turnLengthData.PayTurns);
            this.randomHappeningsSelector = randomHappeningsSelector;
            this.foragingHappeningSelector = foragingHappeningSelector;
            this.traitBasedHappeningSelector = traitBasedHappeningSelector;
            this.opinionIncidentsSelector = opinionIncidentsSelector;
            healthRecovery = new HealthRecoveryFactory().MakeHealthRecoveryOnTurn(healthRecoverySettings, infectionRiskSettings);

            InitPickedTraitBased();
            // The season must be set up first, because InitTurns reads its bounds to keep foraging
            // out of the cold season. The slider needs totalTurns, which InitTurns sets.
            InitTurns();
            PrepareTurnSlider();
        }

        /// <summary>
        /// Handles loss of specified number of turns by the player.
        /// </summary>
        /// <param name="turns">Number of turns the player lost.</param>
        public void LoseTurns(int turns)
        {
            // Steps one turn at a time so that pay is checked at every turn passed. Losing 3 from
            // turn 5 checks 6, 7 and 8. Zero or negative turns do nothing, and RemainingTurns may
            // go below 0.
            for (int i = 1; i <= turns; ++i)
            {
                RemainingTurns -= 1;
                turnSlider.Reduce(1);
                payHandler.CheckPay(PlayerLocator.GetPlayer(), currentTurn, payTurns);
            }
        }

        /// <summary>
        /// Makes the player lose the specified number number of turns, default 1. Runs any available happenings.
        /// </summary>
        /// <param name="turns">Number of turns to spend</param>
        public void SpendTurns(int turns = 1)
        {
            // A null-object narration lets RunTurns call CanLaunch without a null check.
            RunTurns(turns, new NullActivityBoundPotentialNarration());
        }

        /// <summary>
        /// Makes the player lose the specified number number of turns, default 1. Runs activity boung
        /// narration or any available happenings.
        /// </summary>
        /// <param name="turns">Number of turns to spend</param>
        public void SpendTurns(IActivityBoundPotentialNarration activityNarration, int turns = 1)
        {
            RunTurns(turns, activityNarration);
        }

        /// <summary>
        /// Checks how many turns are free.
        /// </summary>
        /// <returns>Number of unallocated turns.</returns>
        public int FutureTurnsWithNoAllocation()
        {
            FreeTurnsCounter freeTurnsCounter = new(totalTurns, currentTurn);
            // Only random-happening and foraging allocations are passed as taken turns.
            List<int[]> allocations = new()
            {
                randomHappeningAllocatedTurns,
                foragingAllocatedTurns
            };
            return freeTurnsCounter.NumberOfFreeTurns(allocations);
        }
        #endregion

        #region Persistence methods
        /// <summary>
        /// Provides all the information we need to save about the current turn runner.
        /// </summary>
        /// <returns>TurnRunner state.</returns>
        public SavedTurnRunner GetSaveData()
        {
            // A totalTurns of 0 means neither InitTurnRunner nor LoadData has run.
            if (totalTurns == 0)
            {
                throw new UnityException("Save requested when turn runner was not initialized yet.");
            }

            return new SavedTurnRunner(totalTurns, RemainingTurns, randomHappeningAllocatedTurns, foragingAllocatedTurns, pickedTraitBased.ToArray());
        }

        /// <summary>
        /// Restores the turn runner from the specified data.
        /// </summary>
        /// <param name="saveData">Turn runner data.</param>
        public void LoadData(SavedTurnRunner saveData)
        {
            // Must be set before RemainingTurns, because the setter derives currentTurn from
            // totalTurns.
            totalTurns = saveData.TotalTurns;
            // This also runs the season check, and for a save already past its time it raises
            // TimeIsOver and the alert again.
            RemainingTurns = saveData.RemainingTurns;
            PrepareTurnSlider();

            randomHappeningAllocatedTurns = saveData.RandomHappeningAllocatedTurns;
            foragingAllocatedTurns = saveData.ForagingAllocatedTurns;
            // Copied so that picking new trait-based happenings does not write into the save
            // data's array.
            pickedTraitBased = new List<string>(saveData.PickedTraitBased);

            Debug.Log("LOADED TURNS: " + string.Join(",", randomHappeningAllocatedTurns));
            Debug.Log("LOADED FORAGING: " + string.Join(",", foragingAllocatedTurns));
        }
        #endregion

        #region Helper methods
        private void InitTurns()
        {
            totalTurns = RandomLocator.RandomGenerator.RollInterval(minTurns, maxTurns);
            RemainingTurns = totalTurns;

            int[] forbiddenTurns = randomHappeningsSelector.GetForbiddenTurns();
            // Random happenings are drawn between 1 and totalTurns - 1, avoiding the selector's
            // forbidden turns.
            randomHappeningAllocatedTurns = randomHappeningsSelector.SelectTurns(1, totalTurns - 1, forbiddenTurns);
            Debug.Log("SELECTED TURNS: " + string.Join(",", randomHappeningAllocatedTurns));

            // Enumerable.Range takes a start and a count, so the +1 makes the end inclusive. Start
            // 10 and end 14 give turns 10 to 14.
            int[] coldSeasonTurns = Enumerable.Range(coldSeasonTracker.ColdSeasonStart, coldSeasonTracker.ColdSeasonEnd + 1 - coldSeasonTracker.ColdSeasonStart).ToArray();
            // Foraging cannot share a turn with a random happening, the cold season or the
            // selector's forbidden turns.
            int[] forbiddenTurnsForForaging = randomHappeningAllocatedTurns.Union(coldSeasonTurns).Union(forbiddenTurns).ToArray();
            foragingAllocatedTurns = foragingHappeningSelector.SelectTurns(1, totalTurns - 1, forbiddenTurnsForForaging);
            Debug.Log("FORAGING: " + string.Join(",", foragingAllocatedTurns));
        }

        private void InitPickedTraitBased()
        {
            pickedTraitBased = new List<string>();
        }

        private void PrepareTurnSlider()
        {
            turnSlider.Initialize(totalTurns, RemainingTurns);
        }

        /// <summary>
        /// Prepares a directly displayed narration popup if a narration is available.
        /// </summary>
        /// <param name="narration">Happening to be displayed as a popup</param>
        private void PrepareNarrationPopup(Narration narration)
        {
            if (narration != null)
            {
                NarrationHappeningLauncher narrationHappeningLauncher = new(narration);
                PreparePopup(narrationHappeningLauncher, this.happeningText);
            }
        }

        /// <summary>
        /// Prepares a directly displayed popup with random happening from specified launcher.
        /// </summary>
        /// <param name="launcher">Custom happening launcher.</param>
        /// <param name="textLocalizationKey">Localization key for the text entering the screen when popup is displayed</param>
        private void PreparePopup(IHappeningLauncher launcher, string textLocalizationKey)
        {
            AlertDispatcher.Dispatch(TranslationLocator.Translator.LocalizeKey(textLocalizationKey),
                                     new UnityAction(launcher.Launch));
        }

        /// <summary>
        /// Method that performs the actual turn scheduler work.
        /// </summary>
        /// <param name="turns">Turns the player spends and loses on the current activity.</param>
        /// <param name="activityNarration">Narration from current activity, if there is one. If there is no such narration,
        /// the parameter is a NullActivityBoundPotentialNarration instance.</param>
        private void RunTurns(int turns, IActivityBoundPotentialNarration activityNarration)
        {
            // Turns are lost and pay checked first, so the event and the happenings below see the
            // new currentTurn.
            LoseTurns(turns);
            TurnConsumed?.Invoke(this, null);
            Debug.Log("Current turn: " + currentTurn);
            IPlayer player = PlayerLocator.GetPlayer();

            #region Turn-based happenings
            // Runs once per call, however many turns were spent.
            healthRecovery.AttemptRecovery(player);
            opinionIncidentsSelector.Process();
            #endregion

            #region Time-based happenings

            // Only currentTurn is tested. Spending 3 turns from 4 checks turn 7 only, so
            // allocations on 5 and 6 never fire.
            if (Array.Exists(randomHappeningAllocatedTurns, t => t == currentTurn))
            {
                Debug.Log("Random happening");
                Happening happening = randomHappeningsSelector.PickHappening(currentTurn, coldSeasonTracker.IsColdSeason, player);
                // The selector may return null, in which case nothing is registered and no popup
                // is shown.
                happening?.RegisterSelf(player.UsedHappenings);
                PrepareNarrationPopup(happening?.Narration);
            }
            else if (Array.Exists(foragingAllocatedTurns, t => t == currentTurn) && player.Rank.CurrentRank > 0)
            {
                // Reached only at rank above 0. At rank 0 a foraging turn falls through to the
                // activity narration and trait checks.
                ForagingHappeningLauncher foragingLauncher = new(foragingHappeningSelector.ForagingPrefab,
                    foragingHappeningSelector.PossibleAmbushes,
                    foragingHappeningSelector.SpecificSettlementHappenings);
                PreparePopup(foragingLauncher, this.happeningText);
            }
            else if (activityNarration.CanLaunch())
            {
                activityNarration.Launch();
            }
            #endregion

            #region Trait-based happenings
            else if (traitBasedHappeningSelector.Concretise())
            {
                TraitBasedHappening pickedTbh = traitBasedHappeningSelector.PickOne(PlayerLocator.GetPlayer(), pickedTraitBased);

                if (pickedTbh != null)
                {
                    // The id is kept in pickedTraitBased, which GetSaveData stores and LoadData
                    // restores.
                    pickedTraitBased.Add(pickedTbh.TbhId);
                    Narration pickedNarration = pickedTbh.RiskHappening();
                    PrepareNarrationPopup(pickedNarration);
                }
            }
            #endregion
        }

        private void OnValidate()
        {
        }
        #endregion
    }
}
