/*
 * Tests for the game's start, its moves between scenes, and its saving and loading, run through a
 * host that StartGame boots. Each test boots the persistent boot object and builds scenes from
 * JSON descriptions with Host.CreateObject or OnLoadOf. It then clicks buttons, steps frames and
 * checks the player, the save file, the locators and Host.Errors. PlayIntoALull is the shared
 * setup: it enters the Lull scene and changes the player by known amounts, so the save and load
 * checks can compare exact values. Host.Reset followed by StartGame stands for closing the program
 * and opening it again.
 */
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

        // A new game, played into a lull: money, rank, wounds, a spent javelin, a decoration, a story variable, turns spent.
        private void PlayIntoALull()
        {
            // Resets before entering the lull so the changes below start from new-game values.
            // Money starts at 50 (checked in the new-game test), so ChangeMoney(27) leads to the
            // 77 asserted after saving.
            GameManagementLocator.GamePersistence.Reset();
            // Registers the Lull description before ChangeScene, so the scene it builds has the
            // turn runner, persistence and quit saver in place when it loads.
            OnLoadOf("Lull", LullScene);
            ChangeScene("Lull");
            Player.Money.ChangeMoney(27);
            Player.Rank.Promote();
            // Health starts full, which is why the loaded game is expected to hold MaxHealth - 4.
            Player.Stats.Health -= 4;
            // A new game carries 2 javelins, so one is left, giving the saved javelinQty of 1.
            Player.Inventory.ConsumeJavelin();
            Player.DecorationsCase.AddDecoration(GameManagementLocator.GamePersistence.GetDecoration("torques"), 1);
            DialogueLua.SetVariable("Campaign", 2);
            // Sets 12 total turns with 7 remaining and happenings allocated to turns 3 and 9. The
            // lull's turn slider then shows 12 - 7 = 5 turns spent.
            sceneRoot.GetComponent<LullPersistence>().LoadData(new SavedTurnRunner(12, 7, new[] { 3, 9 }, new[] { 5 }, new[] { "Trait.Brave" }));
        }

        /// <summary>
        /// Checks that GameManager fills both the persistence and the context-overseer roles. It
        /// also checks that the fader starts transparent and that a fresh start has no saved game.
        /// </summary>
        [Fact]
        public void ProgramStartProvidesTheServicesAndOpensTheMainMenu()
        {
            StartGame();

            Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
            GameManager gameManager = boot.GetComponent<GameManager>();
            Assert.Same(gameManager, GameManagementLocator.GamePersistence);
            Assert.Same(gameManager, GameManagementLocator.GameContextOverseer);
            Assert.Same(boot.GetComponent<SceneChanger>(), GameManagementLocator.SceneChanger);
            Assert.Same(Find<PlayerCharacter>(boot, "Player"), Player);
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
            StartGame();
            // Changes money and a story variable first, so the asserts below prove that starting a
            // new game puts them back to their start values.
            Player.Money.ChangeMoney(500);
            DialogueLua.SetVariable("Campaign", 3);
            GameObject menu = Host.CreateObject(MainMenuScene);
            // Continue stays disabled while there is no saved game.
            Assert.False(Find<Button>(menu, "Continue").interactable);

            // An unreadable Hall of Fame stops the new game (its run secret is checked against the hall).
            WriteHall("not a hall of fame");
            // Even after 60 frames the menu is still active, so the unreadable hall blocked the
            // start without changing scene.
            Click(menu, "Start");
            Host.Run(60);
            Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);

            // With the hall file gone, Start goes ahead without any alert.
            File.Delete(HallFile);
            Click(menu, "Start");
            Assert.Null(Alert);
            Assert.True(Reached("NewGame"));
            // The 500 set above is replaced by the new game's 50. The Campaign variable is cleared
            // to nil, and a non-empty run secret is created.
            Assert.Equal(50, Player.Money.Wealth);
            Assert.Equal("gladius", Player.Inventory.Weapon.HeldWeapon.ItemId);
            Assert.Equal(2, Player.Inventory.Javelin.Javelins);
            Assert.False(string.IsNullOrEmpty(Player.Scrt));
            Assert.True(DialogueLua.GetVariable("Campaign").isNil);
            Assert.Empty(Host.Errors);
        }

        [Fact]
        public void NewGameOverASaveWarnsThenAsksBeforeStarting()
        {
            StartGame();
            // Resetting and saving writes a save file, which turns on Continue and makes Start
            // warn before overwriting.
            GameManagementLocator.GamePersistence.Reset();
            GameManagementLocator.GamePersistence.Save();
            string oldScrt = Player.Scrt;
            GameObject menu = Host.CreateObject(MainMenuScene);
            Assert.True(Find<Button>(menu, "Continue").interactable);
            Button alertContinue = Find<Button>(boot, "AlertContinue");

            // First round answers no, second answers yes. The new-game scene is only checked after
            // the loop, once the second round has accepted.
            for (int answer = 0; answer < 2; answer++)
            {
                Click(menu, "Start");
                Assert.Equal("Starting a new game will overwrite your saved game.", Alert);
                // The alert's continue button starts disabled. RunUntil keeps clicking it for up
                // to 40 frames until a click goes through.
                Assert.False(alertContinue.interactable);
                Assert.True(Host.RunUntil(() => Click(alertContinue), 40));
                GameObject modal = Live<ModalConfirm>().gameObject;
                Assert.Equal("Start a new game?", Find<Text>(modal, "Question").text);
                Assert.False(Find<ModalToggleStopContainer>(modal, "StopContainer").gameObject.activeSelf);
                Confirm(answer == 1);
                // Either answer closes the modal and destroys its object, which is why the Unity
                // null check is true.
                Assert.True(modal == null);
            }

            Assert.True(Reached("NewGame"));
            // Accepting gives the new run a new secret in place of the saved one.
            Assert.NotEqual(oldScrt, Player.Scrt);
            Assert.Empty(Host.Errors);
        }

        [Fact]
        public void ContinueBringsBackTheGameSavedOnTheWayToTheMenu()
        {
            StartGame();
            PlayIntoALull();
            // BackToMenu has saveFirst set, so the game is written before the menu loads. The file
            // then holds wealth 50 + 27 = 77 and the story variables in Lua form.
            Click(sceneRoot, "BackToMenu");
            Assert.True(Reached("MainMenu"));
            StringAssert(File.ReadAllText(SaveFile), "\"sceneName\": \"Lull\"", "\"wealth\": 77", "\"javelinQty\": 1",
                "\"decorationId\": \"torques\"", "\"remainingTurns\": 7", "Variable[\\\"Campaign\\\"]=2");

            // The program is closed and started again.
            Assert.True(Host.Quit());
            Host.Reset();
            StartGame();
            // The Lull description is registered again after the reset, so Continue can rebuild
            // that scene.
            OnLoadOf("Lull", LullScene);
            GameObject menu = Host.CreateObject(MainMenuScene);
            Slider progress = Find<Slider>(boot, "LoadingBar");
            Text label = Find<Text>(boot, "LoadingLabel");
            Click(menu, "Continue");
            // One frame after Continue the loading screen is up: the label is set, the fader is
            // opaque and input is off until the load completes.
            Host.Step();
            Assert.Equal("Loading the saved game...", label.text);
            Assert.Equal(1f, Find<CanvasGroup>(boot, "Fader").alpha);
            Assert.True(InputListenerTrackerLocator.Tracker.IsListeningDisabled);
            Assert.True(Reached("Lull"));

            Assert.Equal(77, Player.Money.Wealth);
            Assert.Equal(1, Player.Rank.CurrentRank);
            Assert.Equal(Player.Stats.MaxHealth - 4, Player.Stats.Health);
            // The gladius, pilum and coolus are the carried and stashed items that the load brings
            // back alongside the changed values.
            Assert.Equal("gladius", Player.Inventory.Weapon.HeldWeapon.ItemId);
            Assert.Equal("pilum", Player.Inventory.Javelin.CarriedJavelin.ItemId);
            Assert.Equal(1, Player.Inventory.Javelin.Javelins);
            Assert.Equal("coolus", Player.Inventory.Helmet.Stash.GetItems().Single().ItemId);
            Assert.Equal(1, Player.DecorationsCase.DecorationQuantity("torques"));
            Assert.Equal(2, DialogueLua.GetVariable("Campaign").asInt);
            SavedTurnRunner turns = sceneRoot.GetComponent<LullPersistence>().GetSaveData();
            Assert.Equal(new[] { 12, 7 }, new[] { turns.TotalTurns, turns.RemainingTurns });
            Assert.Equal(new[] { 3, 9 }, turns.RandomHappeningAllocatedTurns);
            // The slider's max minus its value gives the turns spent, 12 - 7 = 5.
            Assert.Equal(5f, Find<Slider>(sceneRoot, "Turns").maxValue - Find<Slider>(sceneRoot, "Turns").value);
            // When the load has finished, the label shows its last text, the bar is full and the
            // fader is clear again.
            Assert.Equal("Almost ready...", label.text);
            Assert.Equal(1f, progress.normalizedValue);
            Assert.Equal(0f, Find<CanvasGroup>(boot, "Fader").alpha);
            Assert.Empty(Host.Errors);
        }

        [Fact]
        public void ClosingTheGameMidRunSavesItInTheBinaryFormat()
        {
            StartGame();
            // Swaps the GameManager's serializer field to the binary asset before play starts, so
            // the save on quit uses that format.
            JsonUtility.FromJsonOverwrite(@"{ ""gameSerializer"": ""Persistence/BinaryGameSerializer"" }", boot.GetComponent<GameManager>());
            PlayIntoALull();

            // Quitting mid-run lets the lull's OnQuitSaver write the game.
            Assert.True(Host.Quit());

            // A JSON save would begin with '{', so any other first byte shows the binary format
            // was used.
            Assert.NotEqual((byte)'{', File.ReadAllBytes(SaveFile)[0]);
            // Reads the file back through the same serializer asset and compares it with the
            // values PlayIntoALull set.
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
            // Quitting from the menu leaves no save file behind.
            Assert.False(File.Exists(SaveFile));

            // An error mid-run (a dialogue launching a combat whose campaign is missing) quits without saving.
            Host.Reset();
            StartGame();
            PlayIntoALull();
            // The missing campaign makes the sequence raise a single UnityException. The host then
            // asks to quit, and the lull's quit saver writes nothing.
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
            StartGame();
            GameObject menu = Host.CreateObject(MainMenuScene);
            CanvasGroup fader = Find<CanvasGroup>(boot, "Fader");

            // Starts at -1 so the assert below shows the handler ran. It records the fader's alpha
            // at the moment the new scene loads.
            float alphaOnLoad = -1f;
            SceneManager.sceneLoaded += (scene, mode) => alphaOnLoad = fader.alpha;

            Click(menu, "Credits");
            // Three frames in, the fade is part way done, and it blocks both raycasts and input.
            Host.Run(3);
            Assert.InRange(fader.alpha, 0.01f, 0.99f);
            Assert.True(fader.blocksRaycasts);
            Assert.True(InputListenerTrackerLocator.Tracker.IsListeningDisabled);
            Assert.True(Reached("Credits"));
            // An alpha of 1 at load time shows the screen was fully faded out before the scene
            // switched.
            Assert.Equal(1f, alphaOnLoad);
            // The menu was destroyed with its scene, while the boot object survives the change.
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
            PlayIntoALull();
            GameObject board = Find<SecondarySceneUIController>(sceneRoot, "Board").gameObject;

            // The Happening button calls StopContext on the board, which hides it the way a
            // dialogue opening would.
            Click(sceneRoot, "Happening");
            Assert.False(board.activeSelf);
            GameObject foraging = Host.CreateObject(ForagingMap);
            // With the foraging map open, going back restores the map: its canvas is visible again
            // and its mover is enabled. The board stays hidden, and no save is written yet.
            DialogueManager.PlaySequence("BackToPreviousContext()");
            Host.Step();
            Assert.False(board.activeSelf);
            Assert.Equal(1f, foraging.GetComponent<CanvasGroup>().alpha);
            Assert.True(foraging.GetComponent<Vellezo.Rlcs.Foraging.Movement.ForagingMover>().enabled);
            Assert.False(File.Exists(SaveFile));

            Object.Destroy(foraging);
            // Steps one frame so the Destroy takes effect before the next back call.
            Host.Step();
            DialogueManager.PlaySequence("BackToPreviousContext()");
            Host.Step();
            // With no map left, going back reopens the lull board and writes the save.
            Assert.True(board.activeSelf);
            StringAssert(File.ReadAllText(SaveFile), "\"sceneName\": \"Lull\"", "\"remainingTurns\": 7");
            Assert.Empty(Host.Errors);
        }

        /// <summary>
        /// Checks only that each fragment appears somewhere in the text. Neither their order nor
        /// what lies between them is checked.
        /// </summary>
        private static void StringAssert(string text, params string[] parts)
        {
            foreach (string part in parts)
            {
                Assert.Contains(part, text);
            }
        }
    }
}
