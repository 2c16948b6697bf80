using System.IO;
using System.Linq;
using PixelCrushers.DialogueSystem;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Vellezo.Rlcs.Audio;
using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.Common;
using Vellezo.Rlcs.Common.UI;
using Vellezo.Rlcs.Interface.UInput;
using Vellezo.Rlcs.Management;
using Vellezo.Rlcs.Management.CombatLoading;
using Vellezo.Rlcs.Management.Persistence;
using Vellezo.Rlcs.Management.Persistence.Data;
using Vellezo.Rlcs.Management.Persistence.Serializers;
using Vellezo.Rlcs.Rng;
using Xunit;

namespace Rlcs.Tests
{
    /// <summary>
    /// S1-S8: the program's start, the flow between scenes, saving and loading.
    /// </summary>
    public class StartTests : GameTest
    {
        private const string MainMenuScene = @"{ ""name"": ""MainMenu"", ""components"": [ { ""type"": ""Vellezo.Rlcs.MainMenu.MainMenu"", ""fields"": {
            ""btnQuit"": ""Quit"", ""btnStart"": ""Start"", ""btnContinue"": ""Continue"", ""btnHall"": ""Hall"", ""btnOptions"": ""Options"",
            ""btnCredits"": ""Credits"", ""newGameScene"": { ""m_SceneName"": ""NewGame"" }, ""hallOfFameScene"": { ""m_SceneName"": ""HallOfFame"" },
            ""creditsScene"": { ""m_SceneName"": ""Credits"" }, ""newGameConfirmFactory"": ""Common/ModalConfirmFactory"",
            ""newGameAlertMessage"": ""MainMenu.NewGameAlert"", ""newGameConfirmData"": ""MainMenu/NewGameConfirm"",
            ""newGameForceAlertDisplayTime"": 1, ""checkSavesInterval"": 1 } } ], ""children"": [
            { ""name"": ""Quit"", ""components"": [ { ""type"": ""UnityEngine.UI.Button"" } ] },
            { ""name"": ""Start"", ""components"": [ { ""type"": ""UnityEngine.UI.Button"" } ] },
            { ""name"": ""Continue"", ""components"": [ { ""type"": ""UnityEngine.UI.Button"" } ] },
            { ""name"": ""Hall"", ""components"": [ { ""type"": ""UnityEngine.UI.Button"" } ] },
            { ""name"": ""Options"", ""components"": [ { ""type"": ""UnityEngine.UI.Button"" } ] },
            { ""name"": ""Credits"", ""components"": [ { ""type"": ""UnityEngine.UI.Button"" } ] } ] }";

        // A lull: its turns (saved through LullPersistence), the board (secondary UI), a button back to the menu, the quit saver.
        private const string LullScene = @"{ ""name"": ""Lull"", ""components"": [
            { ""type"": ""Vellezo.Rlcs.Lull.Turns.TurnRunner"", ""fields"": { ""outOfTurnsText"": ""Lull.OutOfTurns"",
                ""coldSeasonTracker"": ""Lull"", ""turnSlider"": ""Turns"" } },
            { ""type"": ""Vellezo.Rlcs.Lull.Turns.ColdSeasonTracker"" },
            { ""type"": ""Vellezo.Rlcs.Management.Persistence.LullPersistence"", ""fields"": { ""turnRunner"": ""Lull"" } },
            { ""type"": ""Vellezo.Rlcs.Common.OnQuitSaver"" } ], ""children"": [
            { ""name"": ""Turns"", ""components"": [ { ""type"": ""UnityEngine.UI.Slider"" },
                { ""type"": ""Vellezo.Rlcs.Common.UI.SliderChangeHighlighter"", ""fields"": { ""slider"": ""Turns"" } },
                { ""type"": ""Vellezo.Rlcs.Lull.UI.TurnSlider"", ""fields"": { ""slider"": ""Turns"", ""sliderHighlighter"": ""Turns"" } } ] },
            { ""name"": ""Board"", ""components"": [ { ""type"": ""Vellezo.Rlcs.Common.SecondarySceneUIController"" } ], ""children"": [
                { ""name"": ""Happening"", ""components"": [ { ""type"": ""UnityEngine.UI.Button"", ""fields"": { ""onClick"": {
                    ""persistentCalls"": [ { ""target"": ""Board"", ""methodName"": ""StopContext"" } ] } } } ] },
                { ""name"": ""BackToMenu"", ""components"": [ { ""type"": ""UnityEngine.UI.Button"" },
                    { ""type"": ""Vellezo.Rlcs.MainMenu.ButtonToMainMenu"", ""fields"": { ""btnBackToMain"": ""BackToMenu"",
                        ""mainMenuScene"": { ""m_SceneName"": ""MainMenu"" }, ""saveFirst"": true } } ] } ] } ] }";

        // The foraging map, opened over the lull.
        private const string ForagingMap = @"{ ""name"": ""Foraging"", ""components"": [ { ""type"": ""UnityEngine.CanvasGroup"" },
            { ""type"": ""Vellezo.Rlcs.Foraging.Movement.ForagingMover"", ""enabled"": false, ""fields"": { ""moveTime"": 0.2 } },
            { ""type"": ""Vellezo.Rlcs.Foraging.ForagingMainController"", ""fields"": { ""foragingCanvasGroup"": ""Foraging"", ""mover"": ""Foraging"" } } ] }";

        private static bool Loaded(string scene)
        {
            return SceneManager.GetActiveScene().name == scene && !InputListenerTrackerLocator.Tracker.IsListeningDisabled;
        }

        private static void Click(GameObject root, string button)
        {
            Find<Button>(root, button).onClick.Invoke();
        }

        // The live objects (none of the game's objects is tagged).
        private static GameObject[] SceneObjects()
        {
            return GameObject.FindGameObjectsWithTag("Untagged");
        }

        private string SaveFile => Path.Combine(DataFolder, "Saves", "game.sav");

        // The objects of the last scene opened by OnLoadOf.
        private GameObject sceneRoot;

        // Unity opens the scene's objects when it loads.
        private void OnLoadOf(string scene, string json)
        {
            SceneManager.sceneLoaded += (loaded, mode) =>
            {
                if (loaded.name == scene)
                {
                    sceneRoot = Host.CreateObject(json);
                }
            };
        }

        // A new game, played into a lull: money, rank, wounds, a spent javelin, a decoration, a story variable, turns spent.
        private void PlayIntoALull()
        {
            GameManagementLocator.GamePersistence.Reset();
            GameManagementLocator.SceneChanger.LoadScene("Lull");
            Assert.True(Host.RunUntil(() => Loaded("Lull"), 200));
            IPlayer player = PlayerLocator.GetPlayer();
            player.Money.ChangeMoney(27);
            player.Rank.Promote();
            player.Stats.Health -= 4;
            player.Inventory.ConsumeJavelin();
            player.DecorationsCase.AddDecoration(GameManagementLocator.GamePersistence.GetDecoration("torques"), 1);
            DialogueLua.SetVariable("Campaign", 2);
            sceneRoot.GetComponent<LullPersistence>().LoadData(new SavedTurnRunner(12, 7, new[] { 3, 9 }, new[] { 5 }, new[] { "Trait.Brave" }));
        }

        [Fact]
        public void ProgramStartProvidesTheServicesAndOpensTheMainMenu()
        {
            GameObject boot = StartGame();

            Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
            GameManager gameManager = boot.GetComponent<GameManager>();
            Assert.Same(gameManager, GameManagementLocator.GamePersistence);
            Assert.Same(gameManager, GameManagementLocator.GameContextOverseer);
            Assert.Same(boot.GetComponent<SceneChanger>(), GameManagementLocator.SceneChanger);
            Assert.Same(Find<PlayerCharacter>(boot, "Player"), PlayerLocator.GetPlayer());
            Assert.Same(boot.GetComponent<AssetBundleCombatLoader>(), CombatLoaderLocator.CombatLoader);
            Assert.NotNull(RandomLocator.RandomGenerator);
            Assert.NotNull(AudioPlayerLocator.SfxPlayer);
            Assert.NotNull(AudioPlayerLocator.MusicPlayer);
            Assert.False(InputListenerTrackerLocator.Tracker.IsListeningDisabled);
            Assert.Equal(0f, Find<CanvasGroup>(boot, "Fader").alpha);
            Assert.False(gameManager.HasSavedGame);
            Assert.Empty(Host.Errors);
        }

        [Fact]
        public void NewGameWithoutASaveResetsThePlayerAndOpensTheNewGameScene()
        {
            GameObject boot = StartGame();
            IPlayer player = PlayerLocator.GetPlayer();
            player.Money.ChangeMoney(500);
            DialogueLua.SetVariable("Campaign", 3);
            GameObject menu = Host.CreateObject(MainMenuScene);
            Assert.False(Find<Button>(menu, "Continue").interactable);

            // An unreadable Hall of Fame stops the new game (its run secret is checked against the hall).
            string hall = Path.Combine(DataFolder, "Saves", "halloffame.dat");
            Directory.CreateDirectory(Path.GetDirectoryName(hall));
            File.WriteAllText(hall, "not a hall of fame");
            Click(menu, "Start");
            Host.Run(60);
            Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);

            File.Delete(hall);
            Click(menu, "Start");
            Assert.False(Find<GOActivator>(boot, "AlertPanel").gameObject.activeSelf);
            Assert.True(Host.RunUntil(() => Loaded("NewGame"), 200));
            Assert.Equal(50, player.Money.Wealth);
            Assert.Equal("gladius", player.Inventory.Weapon.HeldWeapon.ItemId);
            Assert.Equal(2, player.Inventory.Javelin.Javelins);
            Assert.False(string.IsNullOrEmpty(player.Scrt));
            Assert.True(DialogueLua.GetVariable("Campaign").isNil);
            Assert.Empty(Host.Errors);
        }

        [Fact]
        public void NewGameOverASaveWarnsThenAsksBeforeStarting()
        {
            GameObject boot = StartGame();
            GameManagementLocator.GamePersistence.Reset();
            GameManagementLocator.GamePersistence.Save();
            string oldScrt = PlayerLocator.GetPlayer().Scrt;
            GameObject menu = Host.CreateObject(MainMenuScene);
            Assert.True(Find<Button>(menu, "Continue").interactable);
            GameObject alert = Find<GOActivator>(boot, "AlertPanel").gameObject;
            Button alertContinue = Find<Button>(boot, "AlertContinue");

            for (int answer = 0; answer < 2; answer++)
            {
                Click(menu, "Start");
                Assert.True(alert.activeSelf);
                Assert.Equal("Starting a new game will overwrite your saved game.", Find<Text>(boot, "AlertText").text);
                Assert.False(alertContinue.interactable);
                Assert.True(Host.RunUntil(() => alertContinue.interactable, 40));
                alertContinue.onClick.Invoke();
                GameObject modal = SceneObjects().Single(go => go.GetComponent<ModalConfirm>() != null);
                Assert.Equal("Start a new game?", Find<Text>(modal, "Question").text);
                Assert.False(Find<ModalToggleStopContainer>(modal, "StopContainer").gameObject.activeSelf);
                Click(modal, answer == 0 ? "No" : "Yes");
                Host.Step();
                Assert.DoesNotContain(modal, SceneObjects());
            }

            Assert.True(Host.RunUntil(() => Loaded("NewGame"), 200));
            Assert.NotEqual(oldScrt, PlayerLocator.GetPlayer().Scrt);
            Assert.Empty(Host.Errors);
        }

        [Fact]
        public void ContinueBringsBackTheGameSavedOnTheWayToTheMenu()
        {
            StartGame();
            OnLoadOf("Lull", LullScene);
            PlayIntoALull();
            Click(sceneRoot, "BackToMenu");
            Assert.True(Host.RunUntil(() => Loaded("MainMenu"), 200));
            StringAssert(File.ReadAllText(SaveFile), "\"sceneName\": \"Lull\"", "\"wealth\": 77", "\"javelinQty\": 1",
                "\"decorationId\": \"torques\"", "\"remainingTurns\": 7", "Variable[\\\"Campaign\\\"]=2");

            // The program is closed and started again.
            Assert.True(Host.Quit());
            Host.Reset();
            GameObject boot = StartGame();
            OnLoadOf("Lull", LullScene);
            GameObject menu = Host.CreateObject(MainMenuScene);
            Slider progress = Find<Slider>(boot, "LoadingBar");
            Text label = Find<Text>(boot, "LoadingLabel");
            Click(menu, "Continue");
            Host.Step();
            Assert.Equal("Loading the saved game...", label.text);
            Assert.Equal(1f, Find<CanvasGroup>(boot, "Fader").alpha);
            Assert.True(InputListenerTrackerLocator.Tracker.IsListeningDisabled);
            Assert.True(Host.RunUntil(() => Loaded("Lull"), 200));

            IPlayer player = PlayerLocator.GetPlayer();
            Assert.Equal(77, player.Money.Wealth);
            Assert.Equal(1, player.Rank.CurrentRank);
            Assert.Equal(player.Stats.MaxHealth - 4, player.Stats.Health);
            Assert.Equal("gladius", player.Inventory.Weapon.HeldWeapon.ItemId);
            Assert.Equal("pilum", player.Inventory.Javelin.CarriedJavelin.ItemId);
            Assert.Equal(1, player.Inventory.Javelin.Javelins);
            Assert.Equal("coolus", player.Inventory.Helmet.Stash.GetItems().Single().ItemId);
            Assert.Equal(1, player.DecorationsCase.DecorationQuantity("torques"));
            Assert.Equal(2, DialogueLua.GetVariable("Campaign").asInt);
            SavedTurnRunner turns = sceneRoot.GetComponent<LullPersistence>().GetSaveData();
            Assert.Equal(new[] { 12, 7 }, new[] { turns.TotalTurns, turns.RemainingTurns });
            Assert.Equal(new[] { 3, 9 }, turns.RandomHappeningAllocatedTurns);
            Assert.Equal(5f, Find<Slider>(sceneRoot, "Turns").maxValue - Find<Slider>(sceneRoot, "Turns").value);
            Assert.Equal("Almost ready...", label.text);
            Assert.Equal(1f, progress.normalizedValue);
            Assert.Equal(0f, Find<CanvasGroup>(boot, "Fader").alpha);
            Assert.Empty(Host.Errors);
        }

        [Fact]
        public void ClosingTheGameMidRunSavesItInTheBinaryFormat()
        {
            GameObject boot = StartGame();
            JsonUtility.FromJsonOverwrite(@"{ ""gameSerializer"": ""Persistence/BinaryGameSerializer"" }", boot.GetComponent<GameManager>());
            OnLoadOf("Lull", LullScene);
            PlayIntoALull();

            Assert.True(Host.Quit());

            Assert.NotEqual((byte)'{', File.ReadAllBytes(SaveFile)[0]);
            SavedGame saved = Resources.Load<GameSerializer>("Persistence/BinaryGameSerializer").Read();
            Assert.Equal("Lull", saved.SceneName);
            Assert.Equal(77, saved.SavedPlayer.Wealth);
            Assert.Equal(1, saved.SavedPlayer.Rank);
            Assert.Equal("gladius", saved.PlayerInventory.Weapon.ItemId);
            Assert.Equal(1, saved.PlayerInventory.JavelinQty);
            Assert.Equal("torques", saved.DecorationsCase.Decorations.Single().DecorationId);
            Assert.Equal(7, saved.TurnRunnerData.RemainingTurns);
            Assert.Contains("Variable[\"Campaign\"]=2", saved.DialogueData);
            Assert.Empty(Host.Errors);
        }

        [Fact]
        public void QuitFromTheMenuClosesTheGameAndABrokenRunIsNotSaved()
        {
            StartGame();
            GameObject menu = Host.CreateObject(MainMenuScene);
            Click(menu, "Quit");
            Assert.True(Host.QuitRequested);
            Assert.True(Host.Quit());
            Assert.False(File.Exists(SaveFile));

            // An error mid-run (a dialogue launching a combat whose campaign is missing) quits without saving.
            Host.Reset();
            StartGame();
            OnLoadOf("Lull", LullScene);
            PlayIntoALull();
            DialogueManager.PlaySequence("LaunchCombat(NoSuchCampaign, Skirmish)");
            Host.Step();
            Assert.IsType<UnityException>(Host.Errors.Single());
            Assert.True(Host.QuitRequested);
            Assert.True(Host.Quit());
            Assert.False(File.Exists(SaveFile));
        }

        [Fact]
        public void SceneChangeFadesOutLoadsAndFadesBackIn()
        {
            GameObject boot = StartGame();
            GameObject menu = Host.CreateObject(MainMenuScene);
            CanvasGroup fader = Find<CanvasGroup>(boot, "Fader");

            float alphaOnLoad = -1f;
            SceneManager.sceneLoaded += (scene, mode) => alphaOnLoad = fader.alpha;

            Click(menu, "Credits");
            Host.Run(3);
            Assert.InRange(fader.alpha, 0.01f, 0.99f);
            Assert.True(fader.blocksRaycasts);
            Assert.True(InputListenerTrackerLocator.Tracker.IsListeningDisabled);
            Assert.True(Host.RunUntil(() => Loaded("Credits"), 200));
            Assert.Equal(1f, alphaOnLoad);
            Assert.True(menu == null);
            Assert.False(boot == null);
            Assert.Equal(0f, fader.alpha);
            Assert.False(fader.blocksRaycasts);
            Assert.Empty(Host.Errors);
        }

        [Fact]
        public void BackFromADialogueReturnsToTheForagingMapOrToTheLullBoardAndSaves()
        {
            StartGame();
            OnLoadOf("Lull", LullScene);
            PlayIntoALull();
            GameObject board = Find<SecondarySceneUIController>(sceneRoot, "Board").gameObject;

            Click(sceneRoot, "Happening");
            Assert.False(board.activeSelf);
            GameObject foraging = Host.CreateObject(ForagingMap);
            DialogueManager.PlaySequence("BackToPreviousContext()");
            Host.Step();
            Assert.False(board.activeSelf);
            Assert.Equal(1f, foraging.GetComponent<CanvasGroup>().alpha);
            Assert.True(foraging.GetComponent<Vellezo.Rlcs.Foraging.Movement.ForagingMover>().enabled);
            Assert.False(File.Exists(SaveFile));

            Object.Destroy(foraging);
            Host.Step();
            DialogueManager.PlaySequence("BackToPreviousContext()");
            Host.Step();
            Assert.True(board.activeSelf);
            StringAssert(File.ReadAllText(SaveFile), "\"sceneName\": \"Lull\"", "\"remainingTurns\": 7");
            Assert.Empty(Host.Errors);
        }

        private static void StringAssert(string text, params string[] parts)
        {
            foreach (string part in parts)
            {
                Assert.Contains(part, text);
            }
        }
    }
}
