/*
 * Main menu that wires each button to its action, enables Continue only when a saved game exists,
 * and guards New Game. Starting over while a save exists first raises an alert whose callback may
 * open a modal confirm. Only the confirm's OK action resets persistence and loads the new game
 * scene. Without a save, the reset and load happen directly. A corrupted hall of fame stops the
 * start and logs a warning.
 */
using System.Collections;

using Vellezo.Rlcs.Common.Confirms;
using Vellezo.Rlcs.CustomFields;
using Vellezo.Rlcs.Interface.Localization;
using Vellezo.Rlcs.Management;
using Vellezo.Rlcs.Management.Alerts;
using Vellezo.Rlcs.Management.Persistence.Exceptions;
using Vellezo.Rlcs.Options;

using UnityEngine;
using UnityEngine.UI;
namespace Vellezo.Rlcs.MainMenu
{
    public class MainMenu : MonoBehaviour
    {
        [SerializeField] private Button btnQuit;
        [SerializeField] private Button btnStart;
        [SerializeField] private Button btnContinue;
        [SerializeField] private Button btnHall;
        [SerializeField] private Button btnOptions;
        [SerializeField] private Button btnCredits;

        [Space(10)]
        [SerializeField] private SceneField newGameScene;
        [SerializeField] private SceneField hallOfFameScene;
        [SerializeField] private SceneField creditsScene;

        [Header("New game confirm")]
        [SerializeField] private ModalConfirmFactory newGameConfirmFactory;
        [SerializeField] private string newGameAlertMessage;
        [SerializeField] private ConfirmData newGameConfirmData;
        [SerializeField] private float newGameForceAlertDisplayTime;

        [Header("Options")]
        [SerializeField, Tooltip("Options screens prefab")] private OptionsMain optionsPrefab;

        [Header("Polling")]
        [SerializeField,
         Tooltip("Seconds to wait before checking again if a save file is present")]
        private float checkSavesInterval;

        private IQuitManager quitManager;

		private void Awake()
        {
            btnQuit.onClick.AddListener(Quit);
            btnContinue.onClick.AddListener(ContinueGame);
            btnHall.onClick.AddListener(OpenHall);
            btnOptions.onClick.AddListener(LaunchOptions);
            btnCredits.onClick.AddListener(Credits);
            btnStart.onClick.AddListener(HandleStartNewGame);
            // Created through the factory, so Quit goes through the IQuitManager interface.
            quitManager = QuitManagerFactory.CreateQuitManager();

            btnContinue.interactable = GameManagementLocator.GamePersistence.HasSavedGame;

            btnContinue.interactable = GameManagementLocator.GamePersistence.HasSavedGame;
        }

        private void Quit() => quitManager.Quit();
        
        private void HandleStartNewGame()
        {
            if (GameManagementLocator.GamePersistence.HasSavedGame)
               AlertStartNewGame();
            else
               StartNewGame();
        }


        private void StartNewGame()
        {
            // Reset runs before the load, so when it throws HallOfFameCorruptedException the scene
            // is not loaded and the menu stays as it is.
            try
            {
                GameManagementLocator.GamePersistence.Reset();
                GameManagementLocator.SceneChanger.LoadScene(newGameScene.SceneName);
            }
            catch (HallOfFameCorruptedException ex)
            {
                // Reads the inner exception's message, so the warning reports the underlying
                // cause.
                Debug.LogWarning("A new game could not be started:  " + ex.InnerException.Message);
               
            }
        }

        private void AlertStartNewGame()
        {
            string alertTxt = TranslationLocator.Translator.LocalizeKey(newGameAlertMessage);
            // The alert text is the localized newGameAlertMessage key. The dispatcher receives
            // ConfirmStartNewGame as the callback, along with the forced display time.
            AlertDispatcher.Dispatch(alertTxt, ConfirmStartNewGame, newGameForceAlertDisplayTime);
        }

        private void ConfirmStartNewGame()
        {
            // When the factory reports this confirm as stopped, the method returns and no new game
            // starts from this path.
            if (newGameConfirmFactory.IsConfirmStopped(newGameConfirmData)) return;

            // The confirm's OK action is StartNewGame, so the save is reset only after the player
            // accepts.
            ConfirmInitializer initializer = new ConfirmInitializer(newGameConfirmData)
            {
                OkAction = StartNewGame
            };
            newGameConfirmFactory.MakeModalConfirm(initializer);
        }

        private void ContinueGame() => GameManagementLocator.GamePersistence.Load();

        private void OpenHall() => GameManagementLocator.SceneChanger.LoadScene(hallOfFameScene.SceneName);

        private void LaunchOptions()
        {
            // Instantiated without a parent, so the options screens sit at the scene root.
            Instantiate(optionsPrefab);
        }

        private void Credits() => GameManagementLocator.SceneChanger.LoadScene(creditsScene.SceneName);

        /// <summary>
        /// Checks for a save every checkSavesInterval seconds and stops as soon as Continue becomes
        /// interactable. If Continue is already interactable, it ends at once.
        /// </summary>
        private IEnumerator SavedGamePresencePolling()
        {
            while (!btnContinue.interactable)
            {
                btnContinue.interactable = GameManagementLocator.GamePersistence.HasSavedGame;
                yield return new WaitForSeconds(checkSavesInterval);
            }
        }

        private void OnValidate()
        {

        }
    }
}
