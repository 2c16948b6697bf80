using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.Common.UI;
using Vellezo.Rlcs.Interface.UInput;
using Vellezo.Rlcs.Management;
using Vellezo.Rlcs.Management.Persistence.Data;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Rlcs.Tests
{
    /// <summary>
    /// Base of every test: a clean engine and a fresh folder for saved data and preferences; the game's start, and what
    /// the player does on any screen (clicks, keys, alerts, confirms, scene changes).
    /// </summary>
    public abstract class GameTest : IDisposable
    {
        // The main menu scene: its buttons, the scenes they open, the warning and confirm of a new game, the options.
        protected const string MainMenuScene = @"{ ""name"": ""MainMenu"", ""components"": [ { ""type"": ""Vellezo.Rlcs.MainMenu.MainMenu"", ""fields"": {
            ""btnQuit"": ""Quit"", ""btnStart"": ""Start"", ""btnContinue"": ""Continue"", ""btnHall"": ""Hall"", ""btnOptions"": ""Options"",
            ""btnCredits"": ""Credits"", ""newGameScene"": { ""m_SceneName"": ""NewGame"" }, ""hallOfFameScene"": { ""m_SceneName"": ""HallOfFame"" },
            ""creditsScene"": { ""m_SceneName"": ""Credits"" }, ""newGameConfirmFactory"": ""Common/ModalConfirmFactory"",
            ""newGameAlertMessage"": ""MainMenu.NewGameAlert"", ""newGameConfirmData"": ""MainMenu/NewGameConfirm"",
            ""newGameForceAlertDisplayTime"": 1, ""checkSavesInterval"": 1, ""optionsPrefab"": ""Options/Options"" } } ], ""children"": [
            { ""name"": ""Quit"", ""components"": [ { ""type"": ""UnityEngine.UI.Button"" } ] },
            { ""name"": ""Start"", ""components"": [ { ""type"": ""UnityEngine.UI.Button"" } ] },
            { ""name"": ""Continue"", ""components"": [ { ""type"": ""UnityEngine.UI.Button"" } ] },
            { ""name"": ""Hall"", ""components"": [ { ""type"": ""UnityEngine.UI.Button"" } ] },
            { ""name"": ""Options"", ""components"": [ { ""type"": ""UnityEngine.UI.Button"" } ] },
            { ""name"": ""Credits"", ""components"": [ { ""type"": ""UnityEngine.UI.Button"" } ] } ] }";

        // The components that give a scene's conversations the game's Lua functions.
        protected const string LuaFunctionsScene = @"{ ""name"": ""LuaFunctions"", ""components"": [
            { ""type"": ""Vellezo.Rlcs.Characters.LuaFunctions.LuaAttributes"", ""fields"": { ""attrNameRetriever"": ""Lull/AttributeRetriever"" } },
            { ""type"": ""Vellezo.Rlcs.Characters.LuaFunctions.LuaAnagraphics"" },
            { ""type"": ""Vellezo.Rlcs.Characters.LuaFunctions.LuaAttributesImprovements"",
              ""fields"": { ""learningMessages"": ""Dialogue/LearningMessages"", ""learnDifficulty"": ""Dialogue/LearnDifficulty"" } },
            { ""type"": ""Vellezo.Rlcs.Characters.LuaFunctions.LuaAfterCampaign"",
              ""fields"": { ""retirementScene"": { ""m_SceneName"": ""HallOfFame"" }, ""nextCampaignScene"": { ""m_SceneName"": ""Lull"" } } } ] }";

        /// <summary>
        /// A new GUID per instance gives every test its own folder, so files left by one test never
        /// reach the next.
        /// </summary>
        protected readonly string DataFolder = Path.Combine(Path.GetTempPath(), "rlcs-tests-" + Guid.NewGuid().ToString("N"));

        // The boot object (StartGame): the game's services, the player and the screens every scene shares.
        protected GameObject boot;

        // The objects of the last scene opened by OnLoadOf.
        protected GameObject sceneRoot;

        protected GameTest()
        {
            Directory.CreateDirectory(DataFolder);
            // This is set before Host.Reset and before any game starts, so the saves and hall
            // written after StartGame land under DataFolder, where SaveFile and HallFile look. The
            // variable is process-wide, and the assembly runs its tests one at a time, so no two
            // tests share it at once.
            Environment.SetEnvironmentVariable("RLCS_PERSISTENT_DATA", DataFolder);
            Host.Reset();
        }

        public virtual void Dispose()
        {
            if (boot != null)
            {
                // Unity would disable and destroy the objects on leaving: the combat screen lets the static streams go.
                UnityEngine.Object.Destroy(boot);
                // Unity's Destroy takes effect only at the end of the frame, so one step runs
                // before Reset.
                Host.Step();
            }
            Host.Reset();
            // The delete is recursive because the folder holds the Saves subfolder and its files.
            Directory.Delete(DataFolder, true);
        }

        protected IPlayer Player => PlayerLocator.GetPlayer();

        protected string SaveFile => Path.Combine(DataFolder, "Saves", "game.sav");

        protected string HallFile => Path.Combine(DataFolder, "Saves", "halloffame.dat");

        // The runs in the Hall of Fame's file.
        protected List<HallOfFameEntry> HallEntries() => JsonUtility.FromJson<HallOfFameList>(File.ReadAllText(HallFile)).Entries;

        // The Hall of Fame's file as earlier runs left it.
        protected void WriteHall(string text)
        {
            // DataFolder exists, but its Saves subfolder may not exist yet, since the tests write
            // the hall before StartGame.
            Directory.CreateDirectory(Path.GetDirectoryName(HallFile));
            File.WriteAllText(HallFile, text);
        }

        /// <summary>
        /// Starts the game as the program does (host/Program.cs): the boot object, then frames until the main menu is
        /// loaded. Returns the boot object, which holds the game's services and the player.
        /// </summary>
        protected GameObject StartGame()
        {
            return boot = RlcsHost.Program.StartGame();
        }

        // The game started, then a new game, as the main menu starts it.
        protected GameObject NewGame()
        {
            StartGame();
            // This resets the persistence as a new game from the menu does.
            GameManagementLocator.GamePersistence.Reset();
            return boot;
        }

        // Unity opens the scene's objects when it loads.
        protected void OnLoadOf(string scene, string json)
        {
            // The handler is never removed. Each later load of the same scene builds its objects
            // again, and sceneRoot keeps the latest.
            SceneManager.sceneLoaded += (loaded, mode) =>
            {
                if (loaded.name == scene)
                {
                    sceneRoot = Host.CreateObject(json);
                }
            };
        }

        // Frames until the scene is active and has faded in, so that the player can click again.
        protected static bool Reached(string scene)
        {
            // This waits 200 frames at most and returns false rather than hanging when the scene
            // never arrives or input stays disabled.
            return Host.RunUntil(() => SceneManager.GetActiveScene().name == scene && !InputListenerTrackerLocator.Tracker.IsListeningDisabled, 200);
        }

        protected static void ChangeScene(string scene)
        {
            GameManagementLocator.SceneChanger.LoadScene(scene);
            Assert.True(Reached(scene));
        }

        protected static T Find<T>(GameObject root, string name) where T : Component
        {
            // Passing true includes inactive children, so hidden panels and buttons are found too.
            // The first match in hierarchy order wins.
            foreach (T component in root.GetComponentsInChildren<T>(true))
            {
                if (component.name == name)
                {
                    return component;
                }
            }
            // Throwing puts the missing name in the test's failure instead of leaving a null for
            // later.
            throw new InvalidOperationException("No " + typeof(T).Name + " named " + name);
        }

        // The live components of type T, as Unity's FindObjectsOfType finds them (none of the game's objects is tagged).
        protected static IEnumerable<T> LiveAll<T>() where T : Component
        {
            return GameObject.FindGameObjectsWithTag("Untagged").Select(go => go.GetComponent<T>()).Where(c => c != null);
        }

        // The first live component of type T, or null (Unity's FindObjectOfType).
        protected static T Live<T>() where T : Component => LiveAll<T>().FirstOrDefault();

        // A left click of the player on a button or toggle: false, and nothing happens, where it is inactive or not interactable.
        protected static bool Click(Selectable target)
        {
            // This is read before the click, since the click itself may hide or disable the
            // target. The handler is called either way, and a Button ignores a click while it is
            // inactive or not interactable.
            bool clickable = target.gameObject.activeInHierarchy && target.IsInteractable();
            ((IPointerClickHandler)target).OnPointerClick(new PointerEventData(null) { button = PointerEventData.InputButton.Left });
            return clickable;
        }

        protected static bool Click(GameObject root, string button) => Click(Find<Button>(root, button));

        // A key pressed for a frame, then released.
        protected static void Press(KeyCode key)
        {
            // The key is held for exactly one step, so a key-down is seen in one frame only.
            Input.PressKey(key);
            Host.Step();
            Input.ReleaseKey(key);
            Host.Run(2);
        }

        // The alert on screen, or null.
        protected string Alert => Find<Transform>(boot, "AlertPanel").gameObject.activeInHierarchy ? Find<Text>(boot, "AlertText").text : null;

        // Reads every alert on screen, continuing each as soon as the player can (which runs its action).
        protected List<string> ReadAlerts()
        {
            var read = new List<string>();
            while (Alert != null)
            {
                read.Add(Alert);
                // Click is polled every frame, at most 100 frames, until the Continue button takes
                // it. A taken click continues the alert, and the loop ends when no alert is left.
                Assert.True(Host.RunUntil(() => Click(boot, "AlertContinue"), 100));
            }
            return read;
        }

        // The modal confirm on screen: its answer.
        protected static void Confirm(bool yes)
        {
            // Single throws unless exactly one confirm is live.
            Click(LiveAll<ModalConfirm>().Single().gameObject, yes ? "Yes" : "No");
            Host.Step();
        }
    }
}
