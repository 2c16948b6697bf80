/*
 * Drives interface services through a hosted game loop: each test starts the game or builds
 * objects from JSON descriptions with Host.CreateObject, advances frames with Host.Run or
 * Host.Step, and then inspects the live objects and the alerts. The tests cover modal confirms
 * with a stop-asking toggle, key routing to the topmost screen, the lull help walkthrough, pausing
 * while panels are open, a once-only introductory note and the credits roll. All but the pause
 * test end by asserting that Host.Errors is empty.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Vellezo.Rlcs.Common.Confirms;
using Vellezo.Rlcs.Common.UI;
using Vellezo.Rlcs.Manual;
using Vellezo.Rlcs.Options;
using Xunit;

namespace Rlcs.Tests
{
    /// <summary>
    /// Interface services: confirms (O4), hotkeys (O5), help walkthroughs (O6), pause (O8), introductory note (O9),
    /// credits (S9).
    /// </summary>
    public class InterfaceTests : LullGameTest
    {
        [Fact]
        public void ConfirmRunsItsActionOnOkAndStopsShowingWhenAskedTo()
        {
            StartGame();
            // The stopped state is read from and written to this factory asset and is keyed by the
            // ConfirmData asset passed in.
            var factory = Resources.Load<ModalConfirmFactory>("Common/ModalConfirmFactory");
            var equipBought = Resources.Load<ConfirmData>("Lull/Shop/EquipBoughtConfirm");
            int equipped = 0, kept = 0;

            // Precondition: the equip-bought confirm must not be stopped yet, because the rest of
            // the test expects a modal to appear for it.
            Assert.False(factory.IsConfirmStopped(equipBought));
            factory.MakeModalConfirm(new ConfirmInitializer(equipBought) { OkAction = () => equipped++ });
            GameObject modal = Live<ModalConfirm>().gameObject;
            Assert.Equal("Equip what you just bought?", Find<Text>(modal, "Question").text);
            // Ticking StopToggle before Yes is what makes the factory report this confirm as
            // stopped after the modal closes.
            Find<Toggle>(modal, "StopToggle").isOn = true;
            Click(modal, "Yes");
            // Unity destroys objects at the end of a frame, so the modal only compares equal to
            // null after this frame has run.
            Host.Run(1);

            Assert.Equal(1, equipped);
            Assert.True(modal == null);
            Assert.True(factory.IsConfirmStopped(equipBought));

            // A PlainConfirmData built from a key offers no stop option, so its StopContainer is
            // expected to stay inactive. No runs only CancelAction, which takes the counters from
            // (1, 0) to (1, 1).
            factory.MakeModalConfirm(new ConfirmInitializer(new PlainConfirmData("Rotation.End")) { OkAction = () => equipped++, CancelAction = () => kept++ });
            modal = Live<ModalConfirm>().gameObject;
            Assert.False(Find<ModalToggleStopContainer>(modal, "StopContainer").gameObject.activeSelf);
            Click(modal, "No");
            Host.Run(1);
            Assert.Equal((1, 1), (equipped, kept));
            Assert.True(modal == null);
            Assert.Empty(Host.Errors);
        }

        [Fact]
        public void EscapeAndReturnReachOnlyTheScreenOnTop()
        {
            StartGame();
            // The board has an InputListener on its root, a Next button fired by the confirm key
            // and an O hotkey that opens the options prefab; both triggers name Board as their
            // listener.
            GameObject board = Host.CreateObject(@"{ ""name"": ""Board"", ""components"": [
                { ""type"": ""Vellezo.Rlcs.Interface.UInput.InputListener"" } ], ""children"": [
                { ""name"": ""Next"", ""components"": [ { ""type"": ""UnityEngine.UI.Button"" },
                    { ""type"": ""Vellezo.Rlcs.Interface.UInput.Triggers.ConfirmButtonKeyTrigger"", ""fields"": { ""listener"": ""Board"", ""confirmButton"": ""Next"" } } ] },
                { ""name"": ""OptionsHotkey"", ""components"": [
                    { ""type"": ""Vellezo.Rlcs.Interface.UInput.Executors.OpenOptionsCommand"", ""fields"": { ""optionsPrefab"": ""Options/Options"" } },
                    { ""type"": ""Vellezo.Rlcs.Interface.UInput.Triggers.ExecutorKeyTrigger"", ""fields"": { ""listener"": ""Board"", ""associatedKeyCode"": ""O"" } } ] } ] }");
            int next = 0;
            Find<Button>(board, "Next").onClick.AddListener(() => next++);
            // Two frames let the new components start before any key is pressed.
            Host.Run(2);

            Press(KeyCode.Return);
            Assert.Equal(1, next);
            Press(KeyCode.O);
            GameObject options = Live<OptionsMain>().gameObject;
            // With the options screen on top, Return must not reach the board, so next stays at 1.
            Press(KeyCode.Return);
            Assert.Equal(1, next);
            // Escape closes only the topmost screen; the board then receives keys again, and
            // Return takes next to 2.
            Press(KeyCode.Escape);
            Assert.True(options == null);
            Press(KeyCode.Return);
            Assert.Equal(2, next);
            Assert.Empty(Host.Errors);
        }

        [Fact]
        public void LullHelpHighlightsItsAreasInOrderWithTheirTexts()
        {
            OpenLull(1);
            GameObject help = Find<LullHelpRunner>(lull, "Help").gameObject;
            var highlighted = new List<string>();
            var dimmed = new HashSet<string>();
            var texts = new List<string>();

            Click("BtnHelp");
            // The 600-frame cap ends the loop if the walkthrough never closes, and the assert on
            // help.activeSelf then fails.
            for (int frame = 0; frame < 600 && help.activeSelf; frame++)
            {
                // An area is highlighted when it comes back in full after its highlighter hid it.
                foreach (CanvasGroup area in help.GetComponentsInChildren<CanvasGroup>())
                {
                    if (area.alpha < 1f)
                    {
                        dimmed.Add(area.name);
                    }
                    else if (dimmed.Remove(area.name) && (highlighted.Count == 0 || highlighted[highlighted.Count - 1] != area.name))
                    {
                        // An area that is dimmed and restored twice in a row is recorded once, so
                        // a run such as HelpTime, HelpTime, HelpIndicators gives two entries.
                        highlighted.Add(area.name);
                    }
                }
                // Each alert is recorded and dismissed in the same frame so that the walkthrough
                // can move on; eight texts are expected across the three areas.
                if (Alert != null)
                {
                    texts.Add(Alert);
                    Click(boot, "AlertContinue");
                }
                Host.Step();
            }

            Assert.False(help.activeSelf);
            Assert.Equal(new[] { "HelpActions", "HelpTime", "HelpIndicators" }, highlighted);
            Assert.Equal(8, texts.Count);
            Assert.Equal("This bar shows the turns left before the lull ends.", texts[3]);
            Assert.Equal("Hold Ctrl to see each button's key; Esc goes back.", texts[7]);
            Assert.Empty(Host.Errors);
        }

        [Fact]
        public void GameStaysPausedUntilTheLastPanelClosesThenResumesAtItsSpeed()
        {
            // Both panels start inactive and each carries a Pauser, so activating a panel is what
            // requests the pause.
            GameObject panels = Host.CreateObject(@"{ ""name"": ""Panels"", ""children"": [
                { ""name"": ""Log"", ""active"": false, ""components"": [ { ""type"": ""Vellezo.Rlcs.Common.Pauser"" } ] },
                { ""name"": ""Manual"", ""active"": false, ""components"": [ { ""type"": ""Vellezo.Rlcs.Common.Pauser"" } ] } ] }");
            GameObject log = panels.transform.GetChild(0).gameObject;
            GameObject manual = panels.transform.GetChild(1).gameObject;
            // Speed 2 is the value the game must return to once no panel is open.
            Time.timeScale = 2f;
            Host.Run(3);
            float before = Time.time;

            log.SetActive(true);
            manual.SetActive(true);
            Host.Run(10);
            // Closing one of the two panels must not resume the game, because the manual is still
            // open.
            log.SetActive(false);
            Host.Run(10);

            Assert.Equal(0f, Time.timeScale);
            // While timeScale is 0, Unity does not advance Time.time, so it must still equal the
            // value read before the panels opened.
            Assert.Equal(before, Time.time);
            manual.SetActive(false);
            Host.Run(3);
            Assert.Equal(2f, Time.timeScale);
            Assert.True(Time.time > before);
        }

        [Fact]
        public void IntroductoryNoteShowsItsPagesOnlyAtTheFirstStart()
        {
            // noteMinimumDisplayTime 0 lets the pages be read through without waiting, and the two
            // localization keys give the two pages that ReadAlerts must return in order.
            const string launcher = @"{ ""name"": ""Intro"", ""components"": [ { ""type"": ""Vellezo.Rlcs.Manual.IntroductoryNoteLauncher"",
                ""fields"": { ""preferenceName"": ""help.intronote"", ""fullNoteLocKeys"": [ ""Manual/IntroNotePage1"", ""Manual/IntroNotePage2"" ],
                ""noteMinimumDisplayTime"": 0 } } ] }";
            StartGame();
            Host.CreateObject(launcher);
            Host.Run(2);

            Assert.Equal(new[] { "Welcome to the legion, recruit." + System.Environment.NewLine
                + "Serve through the campaigns, win rank and decorations, and live to retire. Or fall trying.",
                "Between battles comes the lull. Every action takes time: train, trade and rest while it lasts." }, ReadAlerts());

            // After Host.Reset, a second start with the same launcher shows no alert, so the first
            // showing must be remembered across the reset.
            Host.Reset();
            StartGame();
            Host.CreateObject(launcher);
            Host.Run(2);
            Assert.Null(Alert);
            Assert.Empty(Host.Errors);
        }

        [Fact]
        public void CreditsRollUpAndThenCloseBackToTheMenu()
        {
            StartGame();
            GameObject credits = null;
            // The credits object is built in a sceneLoaded handler, so it exists only once the
            // Credits scene has loaded from the menu button.
            SceneManager.sceneLoaded += (scene, mode) =>
            {
                if (scene.name == "Credits")
                {
                    credits = Host.CreateObject(@"{ ""name"": ""Credits"", ""components"": [ { ""type"": ""Vellezo.Rlcs.Credits.CreditsScreen"",
                        ""fields"": { ""creditsRoller"": ""Roll"", ""waitOnFinish"": 1, ""btnClose"": ""Close"",
                        ""backToScene"": { ""m_SceneName"": ""MainMenu"" } } } ], ""children"": [
                        { ""name"": ""Roll"", ""rect"": true, ""components"": [
                            { ""type"": ""UnityEngine.RectTransform"", ""fields"": { ""m_SizeDelta"": { ""x"": 800, ""y"": 400 } } },
                            { ""type"": ""Vellezo.Rlcs.Credits.CreditsRoller"", ""fields"": { ""rollingSpeed"": 900 } } ] },
                        { ""name"": ""Close"", ""components"": [ { ""type"": ""UnityEngine.UI.Button"" } ] } ] }");
                }
            };
            GameObject menu = Host.CreateObject(MainMenuScene);
            Click(menu, "Credits");
            // RunUntil returns false if credits is still null after 100 frames.
            Assert.True(Host.RunUntil(() => credits != null, 100));
            Transform roll = credits.transform.GetChild(0);

            Host.Run(30);
            Assert.Equal("Credits", SceneManager.GetActiveScene().name);
            // After 30 frames the roll is expected between y 800 and 1000, while the Credits scene
            // is still active.
            Assert.InRange(roll.position.y, 800f, 1000f);
            Assert.True(Host.RunUntil(() => SceneManager.GetActiveScene().name == "MainMenu", 200));
            // The return to MainMenu must wait until the roll is at least 200 units above the top
            // of the screen.
            Assert.True(roll.position.y >= Screen.height + 200f);
            Assert.Empty(Host.Errors);
        }
    }
}
