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
    public class InterfaceTests : GameTest
    {
        private static void Press(KeyCode key)
        {
            Input.PressKey(key);
            Host.Step();
            Input.ReleaseKey(key);
            Host.Run(2);
        }

        private static Text AlertText(GameObject boot) => Find<Text>(boot, "AlertText");

        private static GameObject AlertPanel(GameObject boot) => AlertText(boot).transform.parent.gameObject;

        private static void ContinueAlert(GameObject boot) => Find<Button>(boot, "AlertContinue").onClick.Invoke();

        [Fact]
        public void ConfirmRunsItsActionOnOkAndStopsShowingWhenAskedTo()
        {
            StartGame();
            var factory = Resources.Load<ModalConfirmFactory>("Common/ModalConfirmFactory");
            var equipBought = Resources.Load<ConfirmData>("Lull/Shop/EquipBoughtConfirm");
            int equipped = 0, kept = 0;

            Assert.False(factory.IsConfirmStopped(equipBought));
            factory.MakeModalConfirm(new ConfirmInitializer(equipBought) { OkAction = () => equipped++ });
            GameObject modal = Live<ModalConfirm>().gameObject;
            Assert.Equal("Shop.EquipBought.Question", Find<Text>(modal, "Question").text);
            Find<Toggle>(modal, "StopToggle").isOn = true;
            Find<Button>(modal, "Yes").onClick.Invoke();
            Host.Run(1);

            Assert.Equal(1, equipped);
            Assert.True(modal == null);
            Assert.True(factory.IsConfirmStopped(equipBought));

            factory.MakeModalConfirm(new ConfirmInitializer(new PlainConfirmData("Rotation.End")) { OkAction = () => equipped++, CancelAction = () => kept++ });
            modal = Live<ModalConfirm>().gameObject;
            Assert.False(Find<ModalToggleStopContainer>(modal, "StopContainer").gameObject.activeSelf);
            Find<Button>(modal, "No").onClick.Invoke();
            Host.Run(1);
            Assert.Equal((1, 1), (equipped, kept));
            Assert.True(modal == null);
            Assert.Empty(Host.Errors);
        }

        [Fact]
        public void EscapeAndReturnReachOnlyTheScreenOnTop()
        {
            StartGame();
            GameObject board = Host.CreateObject(@"{ ""name"": ""Board"", ""components"": [
                { ""type"": ""Vellezo.Rlcs.Interface.UInput.InputListener"" } ], ""children"": [
                { ""name"": ""Next"", ""components"": [ { ""type"": ""UnityEngine.UI.Button"" },
                    { ""type"": ""Vellezo.Rlcs.Interface.UInput.Triggers.ConfirmButtonKeyTrigger"", ""fields"": { ""listener"": ""Board"", ""confirmButton"": ""Next"" } } ] },
                { ""name"": ""OptionsHotkey"", ""components"": [
                    { ""type"": ""Vellezo.Rlcs.Interface.UInput.Executors.OpenOptionsCommand"", ""fields"": { ""optionsPrefab"": ""Options/Options"" } },
                    { ""type"": ""Vellezo.Rlcs.Interface.UInput.Triggers.ExecutorKeyTrigger"", ""fields"": { ""listener"": ""Board"", ""associatedKeyCode"": ""O"" } } ] } ] }");
            int next = 0;
            Find<Button>(board, "Next").onClick.AddListener(() => next++);
            Host.Run(2);

            Press(KeyCode.Return);
            Assert.Equal(1, next);
            Press(KeyCode.O);
            GameObject options = Live<OptionsMain>().gameObject;
            Press(KeyCode.Return);
            Assert.Equal(1, next);
            Press(KeyCode.Escape);
            Assert.True(options == null);
            Press(KeyCode.Return);
            Assert.Equal(2, next);
            Assert.Empty(Host.Errors);
        }

        [Fact]
        public void LullHelpHighlightsItsAreasInOrderWithTheirTexts()
        {
            GameObject boot = StartGame();
            const string area = @"{ ""name"": ""AREA"", ""components"": [ { ""type"": ""UnityEngine.CanvasGroup"", ""fields"": { ""alpha"": 0 } },
                { ""type"": ""Vellezo.Rlcs.Common.UI.FadingPerformer"", ""fields"": { ""fader"": ""AREA"", ""fadeDuration"": 0.2 } },
                { ""type"": ""Vellezo.Rlcs.Common.UI.PlainFader"", ""fields"": { ""performer"": ""AREA"" } },
                { ""type"": ""Vellezo.Rlcs.Manual.Highlighters.HelpHighlighter"", ""fields"": { ""fader"": ""AREA"", ""blinks"": 1 } } ] }";
            GameObject help = Host.CreateObject(@"{ ""name"": ""Help"", ""active"": false, ""components"": [
                { ""type"": ""Vellezo.Rlcs.Manual.LullHelpRunner"", ""fields"": { ""baseActionHighlighter"": ""Actions"",
                    ""timeHighlighter"": ""Time"", ""indicatorsHighlighter"": ""Indicators"", ""introductoryMessage"": ""Help.Intro"",
                    ""actionsMessage"": ""Help.Actions"", ""hourglassMessage"": ""Help.Hourglass"", ""moodMessage"": ""Help.Mood"",
                    ""virtueMessage"": ""Help.Virtue"", ""opinionsMessage"": ""Help.Opinions"", ""timeMessage"": ""Help.Time"",
                    ""hotkeysMessage"": ""Help.Hotkeys"" } } ], ""children"": [ "
                + area.Replace("AREA", "Actions") + ", " + area.Replace("AREA", "Time") + ", " + area.Replace("AREA", "Indicators") + " ] }");
            var highlighted = new List<string>();
            var texts = new List<string>();

            help.GetComponent<LullHelpRunner>().Run();
            for (int frame = 0; frame < 600 && help.activeSelf; frame++)
            {
                foreach (CanvasGroup areaGroup in help.GetComponentsInChildren<CanvasGroup>())
                {
                    if (areaGroup.alpha == 1f && (highlighted.Count == 0 || highlighted[highlighted.Count - 1] != areaGroup.name))
                    {
                        highlighted.Add(areaGroup.name);
                    }
                }
                if (AlertPanel(boot).activeSelf)
                {
                    texts.Add(AlertText(boot).text);
                    ContinueAlert(boot);
                }
                Host.Step();
            }

            Assert.False(help.activeSelf);
            Assert.Equal(new[] { "Actions", "Time", "Indicators" }, highlighted);
            Assert.Equal(new[] { "Help.Intro", "Help.Actions", "Help.Hourglass", "Help.Time", "Help.Mood", "Help.Virtue",
                "Help.Opinions", "Help.Hotkeys" }, texts);
            Assert.Empty(Host.Errors);
        }

        [Fact]
        public void GameStaysPausedUntilTheLastPanelClosesThenResumesAtItsSpeed()
        {
            GameObject panels = Host.CreateObject(@"{ ""name"": ""Panels"", ""children"": [
                { ""name"": ""Log"", ""active"": false, ""components"": [ { ""type"": ""Vellezo.Rlcs.Common.Pauser"" } ] },
                { ""name"": ""Manual"", ""active"": false, ""components"": [ { ""type"": ""Vellezo.Rlcs.Common.Pauser"" } ] } ] }");
            GameObject log = panels.transform.GetChild(0).gameObject;
            GameObject manual = panels.transform.GetChild(1).gameObject;
            Time.timeScale = 2f;
            Host.Run(3);
            float before = Time.time;

            log.SetActive(true);
            manual.SetActive(true);
            Host.Run(10);
            log.SetActive(false);
            Host.Run(10);

            Assert.Equal(0f, Time.timeScale);
            Assert.Equal(before, Time.time);
            manual.SetActive(false);
            Host.Run(3);
            Assert.Equal(2f, Time.timeScale);
            Assert.True(Time.time > before);
        }

        [Fact]
        public void IntroductoryNoteShowsItsPagesOnlyAtTheFirstStart()
        {
            const string launcher = @"{ ""name"": ""Intro"", ""components"": [ { ""type"": ""Vellezo.Rlcs.Manual.IntroductoryNoteLauncher"",
                ""fields"": { ""preferenceName"": ""help.intronote"", ""fullNoteLocKeys"": [ ""Manual/IntroNotePage1"", ""Manual/IntroNotePage2"" ],
                ""noteMinimumDisplayTime"": 0 } } ] }";
            GameObject boot = StartGame();
            Host.CreateObject(launcher);
            Host.Run(2);

            Assert.Equal("Intro.Welcome" + System.Environment.NewLine + "Intro.Goal", AlertText(boot).text);
            ContinueAlert(boot);
            Assert.Equal("Intro.Lull", AlertText(boot).text);
            ContinueAlert(boot);
            Assert.False(AlertPanel(boot).activeSelf);

            Host.Reset();
            boot = StartGame();
            Host.CreateObject(launcher);
            Host.Run(2);
            Assert.False(AlertPanel(boot).activeSelf);
            Assert.Empty(Host.Errors);
        }

        [Fact]
        public void CreditsRollUpAndThenCloseBackToTheMenu()
        {
            StartGame();
            GameObject credits = null;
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
            GameObject menu = Host.CreateObject(OptionsTests.MainMenuScene);
            Find<Button>(menu, "BtnCredits").onClick.Invoke();
            Assert.True(Host.RunUntil(() => credits != null, 100));
            Transform roll = credits.transform.GetChild(0);

            Host.Run(30);
            Assert.Equal("Credits", SceneManager.GetActiveScene().name);
            Assert.InRange(roll.position.y, 800f, 1000f);
            Assert.True(Host.RunUntil(() => SceneManager.GetActiveScene().name == "MainMenu", 200));
            Assert.True(roll.position.y >= Screen.height + 200f);
            Assert.Empty(Host.Errors);
        }
    }
}
