/*
 * Handles the hall of fame side of a game over. GenerateHallOfFameEntry builds an entry for the
 * player, submits it through HallOfFameProducer, erases the saved game, and raises
 * LegitWinnerScore for won or retired games that were not duplicates. The entry and outcome are
 * kept, so HandleAfterGameOverScreen can open the hall of fame or the main menu, and
 * IsHallofFameEntry can mark the new entry in the list. Quitting the application is refused while
 * generation runs. Start must have run before GenerateHallOfFameEntry, because gameDeleter is
 * assigned there.
 */
using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.CustomFields;
using Vellezo.Rlcs.GameOver;
using Vellezo.Rlcs.Management;
using Vellezo.Rlcs.Management.Alerts;
using Vellezo.Rlcs.Management.Persistence.Data;
using Vellezo.Rlcs.Management.Persistence.Serializers;
using System;
using System.Collections;
using Vellezo.Rlcs.Utils;
using UnityEngine;
using Vellezo.Rlcs.Interface.Localization;
using Vellezo.Rlcs.HallOfFame.Exceptions;

namespace Vellezo.Rlcs.HallOfFame
{
    public class PlayerHallOfFameHandler : MonoBehaviour
    {
        [SerializeField]
        private HallOfFameSerializer hallOfFameSerializer;

        [SerializeField]
        private SceneField mainMenuScene;

        [SerializeField]
        private SceneField hallOfFameScene;

        [SerializeField]
        private string duplicateError;

        [SerializeField]
        private float alertDuplicateDelay;


        /// <summary>
        /// Carries the entry's score. It is raised only for Won or Retired games whose entry was
        /// not rejected as a duplicate, whether or not the entry qualified.
        /// </summary>
        public event EventHandler<int> LegitWinnerScore;
        /// <summary>
        /// After a reset, IsHallofFameEntry returns false and HandleAfterGameOverScreen goes to the
        /// main menu without any alert.
        /// </summary>
        public void ResetEntry()
        {
            hofEntry = null;
            madeIntoTheHall = false;
            hadDuplicateEntry = false;
        }
        /// <summary>
        /// Returned from the wantsToQuit handler. False makes Unity cancel a quit request.
        /// </summary>
        private bool allowQuitting;

        private HallOfFameEntry hofEntry;
        private bool madeIntoTheHall;
        private bool hadDuplicateEntry;

        IGameOverEnforcer gameDeleter;

        public void GenerateHallOfFameEntry(IPlayer player, SavedGameOverReason gameOverReason, string gameOverDescriptionLocKey)
        {
            // Blocks quitting while the entry is written and the game is erased.
            allowQuitting = false;

            try
            {
                hadDuplicateEntry = false;
                HallOfFameEntryFactory factory = new HallOfFameEntryFactory();
                hofEntry = factory.MakeEntry(player, gameOverReason, gameOverDescriptionLocKey);
                HallOfFameProducer hofProducer = new HallOfFameProducer(hallOfFameSerializer);

                try
                {
                    // Only the duplicate case is handled here. Any other exception skips the erase
                    // and goes to the outer catch.
                    madeIntoTheHall = hofProducer.AddEntryIfQualify(hofEntry);
                }
                catch (ExistingEntryException ex)
                {
                    Debug.LogWarning(ex.Message);
                    madeIntoTheHall = false;
                    hadDuplicateEntry = true;
                }

                // Runs for qualifying, non-qualifying and duplicate entries alike, after the hall
                // of fame write.
                gameDeleter.Enforce();


                // Raise legit score event
                if (!hadDuplicateEntry)
                {
                    if (gameOverReason == SavedGameOverReason.Won || gameOverReason == SavedGameOverReason.Retired)
                    {
                        LegitWinnerScore?.Invoke(this, hofEntry.Score);
                    }
                }

            }
            catch (Exception ex)
            {
                allowQuitting = true;

                throw ex;
            }
            finally
            {
                // Runs on both success and failure, so quitting is re-enabled even when the
                // exception is rethrown.
                allowQuitting = true;
            }
        }

        public bool IsHallofFameEntry(long entryTimestamp)
        {
            if (hofEntry == null)
            {
                return false;
            }

            // The entry is identified by Timestamp alone.
            return hofEntry.Timestamp == entryTimestamp;
        }
        public void HandleAfterGameOverScreen()
        {
            // The destination depends on the last GenerateHallOfFameEntry result.
            GameManagementLocator.SceneChanger.LoadScene(madeIntoTheHall ? hallOfFameScene.SceneName : mainMenuScene.SceneName);

            if (hadDuplicateEntry)
            {
                StartCoroutine(AlertDuplicate());
                // Cleared once the alert is scheduled, so a repeated call does not schedule a
                // second alert.
                hadDuplicateEntry = false;
            }
        }

        public string GenerateNewScrt()
        {
            // Builds a ScrtMaker over the same serializer the producer writes to and returns what
            // it generates.
            IScrtMaker scrtMaker = new ScrtMaker(hallOfFameSerializer);
            return scrtMaker.GenerateScrt();
        }

        private void Awake()
        {
            ResetEntry();

            allowQuitting = true;
            // Unity calls every wantsToQuit handler on a quit request and aborts the quit if any
            // returns false.
            Application.wantsToQuit += Application_wantsToQuit;
        }

        private bool Application_wantsToQuit()
        {
            return allowQuitting;
        }

        // Use this for initialization
        void Start()
        {
            // gameDeleter stays null until this runs.
            gameDeleter = new GameEraser(GameManagementLocator.GamePersistence);
        }

        private IEnumerator AlertDuplicate()
        {
            // Realtime waiting ignores Time.timeScale, so a paused game still shows the alert
            // after alertDuplicateDelay seconds.
            yield return new WaitForSecondsRealtime(alertDuplicateDelay);

            // duplicateError is a localization key, translated at dispatch time.
            AlertDispatcher.Dispatch(TranslationLocator.Translator.LocalizeKey(duplicateError));
        }

        private void OnValidate()
        {
            
        }
    }
}
