using Vellezo.Rlcs.Common.UI;
using Vellezo.Rlcs.Interface.Localization;
using Vellezo.Rlcs.Management.Persistence;
using Vellezo.Rlcs.Management.Persistence.Data;
using System;
using System.Collections;
using UnityEngine;

namespace Vellezo.Rlcs.Management.LevelLoading
{
    /// <summary>
    /// This is a special type of loadOperator for the demo, where the main way of loading is from a save file.
    /// </summary>
    public class SavedGameLoadOperator : MonoBehaviour, ILoadOperator
    {
        [SerializeField]
        private ScreenFader fader;
        [SerializeField]
        private LoadingSlider progressBar;

        [Space(10)]
        [Header("Loading phase labels")]
        [SerializeField] private string startPhaseLabel;
        [SerializeField] private string sceneLoadingPhaseLabel;
        [SerializeField] private string finishPhaseLabel;

        public event EventHandler StartedLoading;
        public event EventHandler FinishedLoading;

        // SavedGame stores the current player to inject the game manager.
        private SavedGame savedGame;
        private bool loading = false;
        private IGameDataLoader gameDataLoader = null;

        /// <summary>
        /// Must be called before OnStart; OnStart and OnFinish use the loader without a null check.
        /// </summary>
        public void InitGameDataLoader(IGameDataLoader dataLoader)
        {
            gameDataLoader = dataLoader;
        }

        /// <summary>
        /// Save a SavedGame to load.
        /// </summary>
        /// <param name="savedGame"></param>
        public bool SetSavedGame(SavedGame savedGame)
        {
            // loading is true only from the start of OnFinish until its fade ends, so a new saved
            // game is refused only in that window.
            if (loading)
            {
                return false;
            }
            this.savedGame = savedGame;
            return true;
        }

        /// <summary>
        /// This is where the data was saved, but need to be loaded.
        /// This is the first exclusive operation of the saved game startup, so the game manager must exist at this point.
        /// </summary>
        public IEnumerator OnStart()
        {
            // Raised with null event args, so subscribers cannot read anything from e.
            StartedLoading?.Invoke(this, null);
            progressBar.ResetProgress();
            progressBar.ChangeLabelText(TranslationLocator.Translator.LocalizeKey(startPhaseLabel));
            // The screen turns opaque at once rather than fading, so every restore step below runs
            // hidden.
            fader.InstantFullyVisible();

            // Load every saved thing.
            // Load player info.
            yield return null;
            // Each step first yields a frame so the bar can redraw; 0.3, 0.6, 0.9 and 1 mark the
            // four steps done.
            gameDataLoader.LoadPlayerData(savedGame.SavedPlayer);
            progressBar.SetProgress(0.3f);

            // Load inventory
            yield return null;
            gameDataLoader.LoadInventoryData(savedGame.PlayerInventory);
            progressBar.SetProgress(0.6f);

            // Load dialogue
            yield return null;
            // Dialogue takes the whole saved game rather than a single section of it.
            gameDataLoader.LoadDialogueData(savedGame);
            progressBar.SetProgress(0.9f);

            // Load decorations
            yield return null;
            gameDataLoader.LoadDecorationData(savedGame.DecorationsCase);
            progressBar.SetProgress(1f);

            yield return null;
            progressBar.ChangeLabelText(TranslationLocator.Translator.LocalizeKey(sceneLoadingPhaseLabel));
        }

        public void MarkProgress(float percent)
        {
            progressBar.SetProgress(percent);
        }

        public IEnumerator OnFinish()
        {
            // From here until the fade ends, SetSavedGame returns false.
            loading = true;
            progressBar.ChangeLabelText(TranslationLocator.Translator.LocalizeKey(finishPhaseLabel));
            // Progress restarts at zero for this phase, then jumps straight to 1 once both loads
            // finish.
            progressBar.ResetProgress();
            yield return null;
            // Load logic that's best restored at the end.
            gameDataLoader.LoadTurnRunnerData(savedGame.TurnRunnerData);
            gameDataLoader.LoadBattleData(savedGame.BattleData);
            progressBar.SetProgress(1f);
            
            // Fade back out.
            yield return null;
            // loading is cleared and FinishedLoading is raised only after the fade to transparent
            // has completed.
            yield return StartCoroutine(fader.Fade(0f));
            loading = false;
            FinishedLoading?.Invoke(this, null);
        }

        private void OnValidate()
        {
        }
    }
}
