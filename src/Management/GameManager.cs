/*
 * Boots the game and keeps itself alive across scenes. In Awake it hands its services to the
 * static locators and builds the item and decoration databases; Start then loads the main menu
 * scene. Save gathers the player, inventory, decorations, dialogue and any registered turn-runner
 * and battle data into one SavedGame for the serializer to write. Load reads that back and, if the
 * load operator accepts it, has the level loader open the saved scene, with this object set in
 * Awake as the operator's data loader. The lull and battle persistences and the two context
 * controllers are registered from outside, so each may be null at any time.
 */
using Vellezo.Rlcs.Audio;
using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.Characters.Decorations;
using Vellezo.Rlcs.Characters.Decorations.Database;
using Vellezo.Rlcs.Characters.Decorations.Persistence;
using Vellezo.Rlcs.Characters.Persistence;
using Vellezo.Rlcs.Common;
using Vellezo.Rlcs.CustomFields;
using Vellezo.Rlcs.Equipment.Database;
using Vellezo.Rlcs.Interface.Localization;
using Vellezo.Rlcs.Interface.UInput;
using Vellezo.Rlcs.Inventory.Persistence;
using Vellezo.Rlcs.Management.CombatLoading;
using Vellezo.Rlcs.Management.LevelLoading;
using Vellezo.Rlcs.Management.Persistence;
using Vellezo.Rlcs.Management.Persistence.Data;
using Vellezo.Rlcs.Management.Persistence.Serializers;
using Vellezo.Rlcs.Rng;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Vellezo.Rlcs.Management
{
    /// <summary>
    /// The game's boot component, kept across scenes: provides the game's services, saves and loads the game,
    /// and oversees the game context inside a level.
    /// </summary>
    public class GameManager : MonoBehaviour, IGamePersistence, IGameDataLoader, IGameContextOverseer
    {
        [Header("Services")]
        [SerializeField]
        private SceneChanger sceneChanger;
        [SerializeField]
        private PlayerCharacter player;
        [SerializeField]
        private DsLocalizer localizer;
        [SerializeField]
        private AssetBundleCombatLoader combatLoader;
        [SerializeField, Tooltip("Its object's name is the volume preference")]
        private AudioSource sfxSource;
        [SerializeField, Tooltip("Its object's name is the volume preference")]
        private AudioSource musicSource;

        [Header("Level loading")]
        [SerializeField]
        private LevelLoader levelLoader;
        [SerializeField]
        private SceneChangeLoadOperator sceneChangeLoadOperator;
        [SerializeField]
        private SavedGameLoadOperator savedGameLoadOperator;
        [SerializeField]
        private SceneField mainMenuScene;

        [Header("Persistence")]
        [SerializeField]
        private GameSerializer gameSerializer;
        [SerializeField]
        private AssetBundleItemsConfiguration itemsConfiguration;
        [SerializeField]
        private AssetBundleDecorationsConfiguration decorationsConfiguration;

        /// <summary>
        /// These are set only in Awake, and the load methods below pass them to the loaders, so
        /// Awake must have run first.
        /// </summary>
        private IItemsDatabase itemsDatabase;
        private IDecorationsDatabase decorationsDatabase;
        private IDialogueDataWrapper dialogueDataWrapper;
        /// <summary>
        /// These are set only while a lull or battle has registered itself. Otherwise Save stores
        /// null for that data and loading skips it.
        /// </summary>
        private LullPersistence lullPersistence;
        private BattlePersistence battlePersistence;

        /// <summary>
        /// When going back, the foraging controller wins over the secondary UI whenever both are
        /// set.
        /// </summary>
        private IGameContextController foragingController;
        private IGameContextController secondaryUIController;

        #region Game persistence
        public bool HasSavedGame => gameSerializer.HasSavedGame;

        public void Load()
        {
            SavedGame savedGame = gameSerializer.Read();
            // The scene loads only when the operator accepts the saved game. A false return leaves
            // the current scene as it is.
            if (savedGameLoadOperator.SetSavedGame(savedGame))
            {
                levelLoader.Load(savedGame.SceneName, savedGameLoadOperator);
            }
        }

        public void Save()
        {
            IPlayer currentPlayer = PlayerLocator.GetPlayer();
            // The active scene's name is stored so Load can reopen that same scene. Turn-runner
            // and battle data stay null when nothing is registered.
            SavedGame savedGame = new SavedGame(SceneManager.GetActiveScene().name,
                PlayerDataSaver.SaveData(currentPlayer),
                new InventorySaver(currentPlayer.Inventory).SaveInventory(),
                new DecorationsSaver(currentPlayer.DecorationsCase).SaveDecorations())
            {
                TurnRunnerData = lullPersistence?.GetSaveData(),
                BattleData = battlePersistence?.GetSaveData()
            };
            // Dialogue state is added to the same SavedGame, so this must come before Write or it
            // would be missing from the file.
            dialogueDataWrapper.Save(savedGame);
            gameSerializer.Write(savedGame);
        }

        public void Erase()
        {
            gameSerializer.Erase();
        }

        public void CreateSaveStructureIfNotExists()
        {
            gameSerializer.CreateSaveStructureIfNotExists();
        }

        /// <summary>
        /// Back to the state of a new game.
        /// </summary>
        public void Reset()
        {
            PlayerLocator.GetPlayer().ResetToGameStart();
            // Derived values are rebuilt only after the reset, so they come from the new-game
            // state rather than the old one.
            PlayerLocator.GetPlayer().ReinitializeDerivativeValues();
            dialogueDataWrapper.Reset();
        }

        public void RegisterLullPersistence(LullPersistence lullPersistence)
        {
            // A new registration replaces any earlier one, because only one lull persistence is
            // kept.
            this.lullPersistence = lullPersistence;
        }

        public void RegisterBattlePersistence(BattlePersistence battlePersistence)
        {
            this.battlePersistence = battlePersistence;
        }

        public void UnRegisterLullPersistence()
        {
            lullPersistence = null;
        }

        public void UnRegisterBattlePersistence()
        {
            battlePersistence = null;
        }

        public Decoration GetDecoration(string decorationId)
        {
            return decorationsDatabase.GetDecoration(decorationId);
        }
        #endregion

        #region Game data loading
        /// <summary>
        /// These are called during a saved-game load, and each one writes into the player currently
        /// held by PlayerLocator.
        /// </summary>
        public void LoadPlayerData(SavedPlayer playerData)
        {
            PlayerDataLoader.LoadData(PlayerLocator.GetPlayer(), playerData);
        }

        public void LoadInventoryData(SavedInventory inventoryData)
        {
            // Saved item entries are resolved through the items database built in Awake.
            new InventoryLoader(PlayerLocator.GetPlayer().Inventory, itemsDatabase).LoadInventory(inventoryData);
        }

        public void LoadDialogueData(SavedGame gameData)
        {
            dialogueDataWrapper.Load(gameData);
        }

        public void LoadDecorationData(SavedDecorationsCase decorationsData)
        {
            new DecorationsLoader(PlayerLocator.GetPlayer().DecorationsCase, decorationsDatabase).LoadDecorations(decorationsData);
        }

        public void LoadTurnRunnerData(SavedTurnRunner turnRunnerData)
        {
            // If no lull has registered, the turn-runner data is dropped without an error.
            lullPersistence?.LoadData(turnRunnerData);
        }

        public void LoadBattleData(SavedBattleData battleData)
        {
            battlePersistence?.LoadData(battleData);
        }
        #endregion

        #region Game context
        /// <summary>
        /// Back to the foraging map if it is open, else to the secondary UI.
        /// </summary>
        public void BackToPreviousContext()
        {
            (foragingController ?? secondaryUIController)?.BackToContext();
        }

        /// <summary>
        /// The foraging map opens over the secondary UI, which stops until the player comes back to it.
        /// </summary>
        public void RegisterForagingController(IGameContextController foragingController)
        {
            this.foragingController = foragingController;
            // Unregistering foraging later does not restart the secondary UI. A later
            // BackToPreviousContext reaches it once foragingController is null.
            secondaryUIController?.StopContext();
        }

        public void RegisterSecondaryUIController(IGameContextController secondaryUIController)
        {
            this.secondaryUIController = secondaryUIController;
        }

        public void UnregisterForagingController()
        {
            foragingController = null;
        }

        public void UnregisterSecondaryUIController()
        {
            secondaryUIController = null;
        }
        #endregion

        #region unity
        private void Awake()
        {
            // This keeps the manager and its serialized services alive across scene changes, so
            // the locators keep pointing at live objects.
            DontDestroyOnLoad(gameObject);

            // The locators are filled here so they are set before this component's Start loads the
            // main menu.
            GameManagementLocator.ProvideSceneChanger(sceneChanger);
            GameManagementLocator.ProvideGamePersistence(this);
            GameManagementLocator.ProvideGameContextOverseer(this);
            PlayerLocator.ProvidePlayer(player);
            RandomLocator.ProvideRandomGenerator(new UnityRandom());
            TranslationLocator.Provide(localizer);
            // Sfx and music differ only in the exclusive flag passed to AudioPlayer.
            AudioPlayerLocator.ProvideSfxPlayer(MakeAudioPlayer(sfxSource, false));
            AudioPlayerLocator.ProvideMusicPlayer(MakeAudioPlayer(musicSource, true));
            CombatLoaderLocator.ProvideCombatLoader(combatLoader);
            InputListenerTrackerLocator.ProvideTracker(
                new InputListenerTracker(new InputDisablingFlaggerOnLoad(sceneChangeLoadOperator, savedGameLoadOperator)));

            itemsDatabase = new AssetBundleItemsDBFactory(itemsConfiguration).MakeItemsDatabase();
            decorationsDatabase = new AssetBundleDecorationsDBFactory(decorationsConfiguration).MakeDatabase();
            dialogueDataWrapper = new DialogueDataWrapper();
            // This makes this object the target of the operator's data loading, which Load depends
            // on, so it must run before any Load call.
            savedGameLoadOperator.InitGameDataLoader(this);
        }

        private void Start()
        {
            // Start runs after Awake, so the scene changer and the locators are already provided
            // when the main menu loads.
            sceneChanger.LoadScene(mainMenuScene.SceneName);
        }

        private void OnValidate()
        {
        }
        #endregion

        /// <summary>
        /// Audio player whose volume is the one the player last chose.
        /// </summary>
        private AudioPlayer MakeAudioPlayer(AudioSource source, bool exclusive)
        {
            AudioPlayer audioPlayer = new AudioPlayer(source, source.name, exclusive);
            // The source object's name is the PlayerPrefs key. With no stored preference, the
            // inspector volume is used; for example, a stored 0.4 gives 0.4, while a fresh install
            // keeps source.volume.
            audioPlayer.SetVolume(PlayerPrefs.GetFloat(source.name, source.volume));
            return audioPlayer;
        }
    }
}
