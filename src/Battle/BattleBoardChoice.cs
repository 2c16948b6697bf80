/*
 * Handles the end-of-turn choice on a battle board: either continue the battle narration or, once
 * the battle is over, run the after-battle evaluation and move on to the next lull scene. Ending a
 * battle blocks quit-saving, subscribes to the score meter's Fullfilled event and starts
 * ProcessAfterBattle. When the meter fires, saving is allowed again and a promotion attempt runs
 * with GotToNextLull as its callback. processedPromotion is saved and restored, so a board that
 * has already been evaluated goes straight to the next lull. InitBoardChoice supplies the hub and
 * target scene and has to be called before either button can do its job.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Vellezo.Rlcs.Battle.Score;
using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.Characters.Decorations;
using Vellezo.Rlcs.Characters.Ranks.Promotion;
using Vellezo.Rlcs.Characters.UI;
using Vellezo.Rlcs.Common;
using Vellezo.Rlcs.Dialogue;
using Vellezo.Rlcs.Interface.Localization;
using Vellezo.Rlcs.Lull.Recovery;
using Vellezo.Rlcs.Management;
using Vellezo.Rlcs.Management.Persistence.Data;

namespace Vellezo.Rlcs.Battle
{
    public class BattleBoardChoice : MonoBehaviour
    {
        [Header("Buttons")][SerializeField] private Button btnContinue;
        [SerializeField] private Button btnEndBattle;
        
        [Header("After battle evaluation")]
        [SerializeField] private ScoreMeter scoreMeter;
        [SerializeField] private PromotionRegulatorFactory promotionRegulatorFactory;
        [SerializeField] private DecorationAwardedDisplay decorationAwardDisplayPrefab;
        
        [Space(10)]
        [SerializeField] private OnQuitSaver quitSaver;

        [Header("Health recovery settings")]
        [SerializeField] private HealthRecoverySettings healthRecoverySettings;
        
        private Narration battleHub;
        
        private string nextLullScene;
        private bool battleIsOver;
        private bool processedPromotion;

        /// <summary>
        /// The setter shows exactly one of the two buttons: Continue while the battle runs, End
        /// Battle once it is over.
        /// </summary>
        public bool BattleIsOver
        {
            get => battleIsOver;
            set
            {
                battleIsOver = value;
                btnContinue.gameObject.SetActive(!battleIsOver);
                btnEndBattle.gameObject.SetActive(battleIsOver);
            }
        }

        public void InitBoardChoice(Narration battleHub, string nextLullScene)
        {
            this.battleHub = battleHub;
            this.nextLullScene = nextLullScene;
        }

        public SavedBattleBoardChoice GetSaveData()
        {
            return new SavedBattleBoardChoice(BattleIsOver, processedPromotion);
        }

        public void LoadData(SavedBattleBoardChoice savedData)
        {
            // This goes through the property rather than the field, so button visibility matches
            // the restored state.
            BattleIsOver = savedData.BattleIsOver;
            processedPromotion = savedData.ProcessedPromotion;
        }
        
        private void Awake()
        {
            btnContinue.onClick.AddListener(ContinueBattle);
            btnEndBattle.onClick.AddListener(EndBattleRequest);
            // Assigning through the property also sets the initial buttons, with only Continue
            // visible.
            BattleIsOver = false;
            processedPromotion = false;
        }

        private void ContinueBattle()
        {
            // If InitBoardChoice has not run yet, battleHub is null and pressing Continue does
            // nothing.
            battleHub?.StartNarration();
        }

        private void ScoreMeter_Fullfilled(object sender, EventArgs e)
        {
            // The handler unsubscribes itself, so it reacts once per End Battle request and is not
            // subscribed twice if evaluation is started again.
            scoreMeter.Fullfilled -= ScoreMeter_Fullfilled;
            quitSaver.CanSaveNow = true;
            ProcessPromotion();
        }

        private void EndBattleRequest()
        {
            if (!processedPromotion)
            {
                // Quit-saving stays disabled while the evaluation runs and is turned back on in
                // ScoreMeter_Fullfilled.
                quitSaver.CanSaveNow = false;
                scoreMeter.Fullfilled += ScoreMeter_Fullfilled;
                scoreMeter.ProcessAfterBattle(PlayerLocator.GetPlayer(), 
                        new SimilAlertDecorationFeedback(decorationAwardDisplayPrefab), 
                        TranslationLocator.Translator);
            }
            else GotToNextLull();
        }

        private void ProcessPromotion()
        {
            promotionRegulatorFactory.MakePromotionRegulator().AttemptPromotion(PlayerLocator.GetPlayer(),
                GotToNextLull);
            // The flag is set once AttemptPromotion returns, whether or not the GotToNextLull
            // callback has already run; a later save records it so evaluation is not repeated.
            processedPromotion = true;
        }

        private void GotToNextLull()
        {
            // Activity tracking is reset and health recovered by the configured coefficient before
            // the next lull scene is loaded.
            PlayerLocator.GetPlayer().ActivityTracker.ResetAll();
            PlayerLocator.GetPlayer().Stats.RecoverHealthAfterBattle(healthRecoverySettings.RecoveryCoeffAfterBattle);
            GameManagementLocator.SceneChanger.LoadScene(nextLullScene);
        }
        private void OnValidate()
        {
        }
    }
}
