/*
 * Exercises the options screen opened from the main menu and what its controls change: display and
 * input settings, combat preferences, language, and music and sound volumes, along with a hover
 * tooltip that follows the chosen language. Each test sets values on the options controls, closes
 * the screen and checks the effect right away. The settings and audio tests then call Host.Reset
 * and StartGame to check that the same values come back on the next start. OpenOptions is the
 * shared way in, and every test ends by asserting that Host.Errors is empty.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Vellezo.Rlcs.Audio;
using Vellezo.Rlcs.Manual.Tooltips;
using Vellezo.Rlcs.Options;
using Vellezo.Rlcs.Utils;
using Xunit;

namespace Rlcs.Tests
{
    /// <summary>
    /// O1 options, O2 language, O7 music and sound (the options prefab opened from the main menu); O6 tooltips.
    /// </summary>
    public class OptionsTests : GameTest
    {
        // The main menu's Options button: the options screen opens over the menu.
        private static GameObject OpenOptions()
        {
            // Each call builds a new main menu. The two frames give the options screen time to
            // appear before Live<OptionsMain> looks it up.
            GameObject menu = Host.CreateObject(MainMenuScene);
            Click(menu, "Options");
            Host.Run(2);
            return Live<OptionsMain>().gameObject;
        }

        [Fact]
        public void OptionsChangeEachSettingAndKeepItForTheNextStart()
        {
            // With touch reported as supported, UsingTouch can only come out false because
            // ForceKeyboard is on, which is what the asserts check.
            Input.touchSupported = true;
            StartGame();
            GameObject options = OpenOptions();
            Assert.Equal(1f, Find<Slider>(options, "CombatSpeed").value);

            Find<Slider>(options, "CombatSpeed").value = 2;
            Find<Toggle>(options, "Tutorial").isOn = false;
            Find<Toggle>(options, "PhalanxHints").isOn = false;
            Find<Toggle>(options, "ClickForDetails").isOn = false;
            Find<Toggle>(options, "VSync").isOn = false;
            Find<Toggle>(options, "ForceKeyboard").isOn = true;
            // Fullscreen is a slider, and value 0 is expected to leave Screen.fullScreen false.
            Find<Slider>(options, "Fullscreen").value = 0;
            Find<Slider>(options, "TimeScale").value = 2;
            Click(options, "Close");
            Host.Run(1);

            Assert.True(options == null);
            Assert.Equal(0, QualitySettings.vSyncCount);
            Assert.False(Screen.fullScreen);
            Assert.Equal(2f, Time.timeScale);
            Assert.False(DeviceInteraction.UsingTouch());

            Host.Reset();
            // This is set again before the second start, so that the kept ForceKeyboard setting,
            // rather than a lack of touch support, is what makes UsingTouch false.
            Input.touchSupported = true;
            StartGame();
            options = OpenOptions();
            // The combat settings are read back both from the CombatOptions asset and from the
            // reopened controls, so the stored values and the screen must agree.
            var combatOptions = Resources.Load<PrefCombatOptionsWrapper>("Options/CombatOptions");
            Assert.Equal(2f, combatOptions.CurrentCombatSpeed);
            Assert.False(combatOptions.IsTutorialEnabled() || combatOptions.IsPhalanxHintsEnabled() || combatOptions.IsClickForDetailTipEnabled());
            Assert.Equal(2f, Find<Slider>(options, "CombatSpeed").value);
            Assert.False(Find<Toggle>(options, "Tutorial").isOn);
            Assert.False(Find<Toggle>(options, "VSync").isOn);
            Assert.True(Find<Toggle>(options, "ForceKeyboard").isOn);
            Assert.False(DeviceInteraction.UsingTouch());
            Assert.Empty(Host.Errors);
        }
        // A board whose virtue indicator explains itself on hover, in the board's tooltip line.
        private const string TooltipBoard = @"{ ""name"": ""Board"", ""components"": [
            { ""type"": ""Vellezo.Rlcs.Manual.Tooltips.TooltipGeneratorGroup"", ""fields"": { ""tooltipOutput"": ""TooltipLine"" } } ], ""children"": [
            { ""name"": ""TooltipLine"", ""components"": [ { ""type"": ""UnityEngine.UI.Text"" },
                { ""type"": ""Vellezo.Rlcs.Manual.Tooltips.TextTooltipOutput"", ""fields"": { ""txtTooltipContainer"": ""TooltipLine"", ""mainText"": ""Tooltip.Main"" } } ] },
            { ""name"": ""Virtue"", ""components"": [
                { ""type"": ""Vellezo.Rlcs.Manual.Tooltips.HoverTooltipTrigger"", ""fields"": { ""delay"": 0.5 } },
                { ""type"": ""Vellezo.Rlcs.Manual.Tooltips.PressTooltipTrigger"" },
                { ""type"": ""Vellezo.Rlcs.Manual.Tooltips.TooltipGenerator"", ""fields"": { ""tooltipGeneratorGroup"": ""Board"",
                    ""tooltipMessage"": ""Tooltip.Virtue"", ""hoverTrigger"": ""Virtue"", ""pressTrigger"": ""Virtue"" } } ] } ] }";

        [Fact]
        public void TooltipShowsItsTextAfterTheHoverDelayInTheLanguageChosenInOptions()
        {
            StartGame();
            GameObject board = Host.CreateObject(TooltipBoard);
            Text line = Find<Text>(board, "TooltipLine");
            var virtue = board.GetComponentInChildren<HoverTooltipTrigger>();

            // Hover is simulated by calling OnPointerEnter directly with an event that has no
            // EventSystem.
            virtue.OnPointerEnter(new PointerEventData(null));
            Host.Run(10);
            // The board declares a PressTooltipTrigger, but the test expects none to be left after
            // startup, so hover is the only way in.
            Assert.Null(board.GetComponentInChildren<PressTooltipTrigger>());
            // After 10 frames the 0.5 delay has not yet passed, so the line still shows the main
            // text; 10 more frames bring the virtue text.
            Assert.Equal("Tooltip.Main", line.text);
            Host.Run(10);
            Assert.Equal("Virtue: how your comrades and the gods judge your deeds.", line.text);
            virtue.OnPointerExit(new PointerEventData(null));
            // Leaving the indicator restores the main text at once, without running a frame.
            Assert.Equal("Tooltip.Main", line.text);

            GameObject options = OpenOptions();
            Dropdown language = Find<Dropdown>(options, "Language");
            Assert.Equal("English", language.options[language.value].text);
            // Italiano is found by its shown text; the new language takes effect once the screen
            // is closed.
            language.value = language.options.FindIndex(o => o.text == "Italiano");
            Click(options, "Close");
            virtue.OnPointerEnter(new PointerEventData(null));
            Host.Run(20);

            Assert.Equal("Virtù: come i compagni e gli dei giudicano le tue azioni.", line.text);
            // Reopening the options must show Italiano still selected.
            language = Find<Dropdown>(OpenOptions(), "Language");
            Assert.Equal("Italiano", language.options[language.value].text);
            Assert.Empty(Host.Errors);
        }

        [Fact]
        public void MusicAndSoundsPlayAtTheVolumeChosenInOptionsFromTheNextStartToo()
        {
            StartGame();
            AudioSource music = Find<AudioSource>(boot, "Music");
            AudioSource sfx = Find<AudioSource>(boot, "Sfx");
            GameObject options = OpenOptions();
            // These slider values are the volumes that the boot's Music and Sfx sources must have
            // after the next start.
            Find<Slider>(options, "MusicVolume").value = 0.25f;
            Find<Slider>(options, "SfxVolume").value = 0.5f;
            Click(options, "Close");

            // A MusicLauncher with a clip starts the boot's Music source on that clip as soon as
            // it is created, while one with no clip stops it.
            Host.CreateObject(@"{ ""name"": ""Menu music"", ""components"": [
                { ""type"": ""Vellezo.Rlcs.Audio.MusicLauncher"", ""fields"": { ""musicClip"": ""Audio/MenuTheme"" } } ] }");
            Assert.True(music.isPlaying);
            Assert.Equal("Audio/MenuTheme", music.clip.name);
            // Seeding Random fixes the random volume scale and pitch given to the sword hit, which
            // must fall within 0.7 to 0.9 and 0.9 to 1.1.
            UnityEngine.Random.InitState(7);
            AudioPlayerLocator.SfxPlayer.Play(Resources.Load<AudioEvent>("Audio/SwordHit"));
            // Only the start of the clip name is checked.
            Assert.StartsWith("Audio/SwordHit", sfx.lastOneShotClip.name);
            Assert.InRange(sfx.lastOneShotVolumeScale, 0.7f, 0.9f);
            Assert.InRange(sfx.pitch, 0.9f, 1.1f);
            Host.CreateObject(@"{ ""name"": ""Silence"", ""components"": [ { ""type"": ""Vellezo.Rlcs.Audio.MusicLauncher"" } ] }");
            Assert.False(music.isPlaying);

            Host.Reset();
            StartGame();
            Assert.Equal(0.25f, Find<AudioSource>(boot, "Music").volume);
            Assert.Equal(0.5f, Find<AudioSource>(boot, "Sfx").volume);
            Assert.Empty(Host.Errors);
        }
    }
}

