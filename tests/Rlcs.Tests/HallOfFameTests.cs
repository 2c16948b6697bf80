/*
 * Plays out the game-over paths (death, retirement, a win and the demo end) on a started game. For
 * each, it checks what is written to the Hall of Fame file, that the save is erased, and which
 * scene the game-over screen's Close button leads to. NewRun resets persistence and gives the
 * player Gaul kills worth 20 points each, so the expected scores can be worked out from the kill
 * counts. The hall screen is built from the HallScene JSON and checked row by row, along with the
 * new run's highlight and an earlier run's details panel.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using PixelCrushers.DialogueSystem;
using UnityEngine;
using UnityEngine.UI;
using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.HallOfFame.UI;
using Vellezo.Rlcs.Management;
using Vellezo.Rlcs.Management.Persistence;
using Vellezo.Rlcs.Management.Persistence.Data;
using Xunit;

namespace Rlcs.Tests
{
    /// <summary>
    /// S11 game over (death, retirement, win), S12 the demo end, S10 the Hall of Fame: the run is scored into the hall,
    /// the save is erased, the game-over screen closes to the hall or the menu, and the hall shows its runs.
    /// </summary>
    public class HallOfFameTests : GameTest
    {
        // The hall scene's objects.
        private const string HallScene = @"{ ""name"": ""HallOfFame"", ""components"": [
            { ""type"": ""Vellezo.Rlcs.HallOfFame.HallOfFameMain"", ""fields"": {
                ""hallOfFameSerializer"": ""Persistence/HallOfFameSerializer"", ""btnClose"": ""Close"",
                ""afterCloseScene"": { ""m_SceneName"": ""MainMenu"" }, ""hofContainer"": ""Entries"" } } ],
          ""children"": [
            { ""name"": ""Close"", ""components"": [ { ""type"": ""UnityEngine.UI.Button"" } ] },
            { ""name"": ""NoEntries"", ""components"": [ { ""type"": ""UnityEngine.UI.Text"" } ] },
            { ""name"": ""Scroll"", ""components"": [ { ""type"": ""UnityEngine.UI.ScrollRect"" } ], ""children"": [
              { ""name"": ""Entries"", ""rect"": true, ""components"": [ { ""type"": ""Vellezo.Rlcs.HallOfFame.UI.HallOfFameContainer"", ""fields"": {
                ""entryItemPrefab"": ""HallOfFame/HallOfFameItem"", ""txtNoEntries"": ""NoEntries"",
                ""ranksData"": ""Characters/Ranks/RanksData"", ""highlightColor"": { ""r"": 1, ""g"": 1, ""b"": 0, ""a"": 1 },
                ""contentPanel"": ""Entries"", ""scrollRect"": ""Scroll"" } } ] } ] } ] }";

        // A run that retired earlier.
        private const string EarlierHall = @"{ ""entries"": [ { ""playerName"": ""Gaius"", ""rank"": 1, ""scrt"": ""earlier-run"",
            ""decorationsCase"": { ""decorations"": [ { ""decorationId"": ""armilla"", ""quantity"": 2 },
                                                     { ""decorationId"": ""torques"", ""quantity"": 1 } ] },
            ""defeatedEnemies"": [ { ""nameLocKey"": ""Enemy.Gaul"", ""quantity"": 3 } ],
            ""sharedDefeatedEnemies"": [ { ""nameLocKey"": ""Enemy.Iberian"", ""quantity"": 1 } ],
            ""woundedDefeatedEnemies"": [ { ""nameLocKey"": ""Enemy.Numidian"", ""quantity"": 2 } ],
            ""scoreComponents"": { ""vanquishedScore"": 60, ""decorationsScore"": 40, ""rankScore"": 50, ""moneyScore"": 200 },
            ""virtue"": 7, ""gameOverReason"": 1, ""gameOverDescription"": ""Campaign.Ilerda"", ""timestamp"": 1, ""gameVersion"": ""1.0"" } ] }";

        private static string Texts(GameObject root, string name)
        {
            // Joins, with "|", the text of every Text with that name under root, inactive ones
            // included, in hierarchy order; it gives an empty string when there are none.
            return string.Join("|", root.GetComponentsInChildren<Text>(true).Where(t => t.name == name).Select(t => t.text));
        }

        /// <summary>
        /// A new game, as the main menu starts it; the run then kills.
        /// </summary>
        private PlayerCharacter NewRun(int kills)
        {
            // A fresh game, as the main menu starts one, before the kills are added.
            GameManagementLocator.GamePersistence.Reset();
            PlayerCharacter player = (PlayerCharacter)Player;
            for (int i = 0; i < kills; i++)
            {
                // Each kill is a Gaul worth 20, so the vanquished score is 20 per kill.
                player.DefeatedEnemies.AddVanquished("Enemy.Gaul", 20);
            }
            return player;
        }

        /// <summary>
        /// As a fatal blow or a failed conspiracy: the cause of death is registered, then the health is lost.
        /// </summary>
        private static GameObject DieBy(PlayerCharacter player, string killer)
        {
            // The cause has to be registered before the health is lost, so that the game-over
            // screen and the hall entry can show the killer.
            player.RegisterCauseOfDeath(killer);
            player.Stats.Kill();
            // The game-over screen is found by its tag once the death has been handled.
            return GameObject.FindGameObjectWithTag("GameOver");
        }

        private static void Close(GameObject screen)
        {
            Click(screen, "Close");
        }

        [Fact]
        public void DeathScoresTheRunIntoTheHallErasesTheSaveAndAReplayedCopyIsRefused()
        {
            StartGame();
            IGamePersistence persistence = GameManagementLocator.GamePersistence;
            PlayerCharacter player = NewRun(1);
            // Two armillae, which the expected score of 40 counts along with the single kill.
            player.DecorationsCase.AddDecoration(persistence.GetDecoration("armilla"), 2);
            ChangeScene("Battle");
            persistence.Save();
            // A copy of the run's save, which is restored further down to replay the same run.
            string savedRun = File.ReadAllText(SaveFile);

            GameObject screen = DieBy(player, "Enemy.Gaul");

            Assert.Equal("You fell in battle.", Find<Text>(screen, "Text").text);
            Assert.False(persistence.HasSavedGame);
            HallOfFameEntry entry = Assert.Single(HallEntries());
            // The entry records the killer as its description, and carries the run's Scrt, which
            // the replay is later matched against.
            Assert.Equal(("Marcus", SavedGameOverReason.Killed, "Enemy.Gaul", 40, player.Scrt),
                (entry.PlayerName, entry.GameOverReason, entry.GameOverDescription, entry.Score, entry.Scrt));
            // A run that was entered into the hall closes to the hall.
            Close(screen);
            Assert.True(Reached("HallOfFame"));

            // A new game, then the first run again from a copy of its save: refused, the screen closes to the menu.
            NewRun(0);
            File.WriteAllText(SaveFile, savedRun);
            persistence.Load();
            // Waits until the battle scene is back and the loaded player carries the first run's
            // Scrt.
            Assert.True(Reached("Battle") && Host.RunUntil(() => player.Scrt == entry.Scrt, 200));
            screen = DieBy(player, "Enemy.Iberian");

            // The replay adds no entry, and the hall keeps the first run's cause of death; its
            // save is still erased.
            Assert.Equal("Enemy.Gaul", Assert.Single(HallEntries()).GameOverDescription);
            Assert.False(persistence.HasSavedGame);
            Close(screen);
            Assert.True(Reached("MainMenu"));
            // A refused run closes to the menu, which then tells the player why.
            Assert.True(Host.RunUntil(() => Alert == "This run is already in the Hall of Fame.", 100));
            Assert.Empty(Host.Errors);
        }

        [Fact]
        public void RetiringOrWinningScoresTheRunAndReportsTheFinalScore()
        {
            StartGame();
            var finalScores = new List<int>();
            PlayerCharacter player = NewRun(2);
            // Collects the score that each surviving ending reports.
            player.SurvivingFinalScore += (sender, score) => finalScores.Add(score);
            GameManagementLocator.GamePersistence.Save();
            // The Lua functions are needed for the Retirement call below to reach the game.
            Host.CreateObject(LuaFunctionsScene);

            // The after-campaign dialogue: two campaigns fought, the player retires.
            DialogueLua.SetVariable("Campaign", 2);
            // Retires the run, with the campaign key as the game-over description.
            Lua.Run("Retirement(\"Campaign.Ilerda\")");

            Assert.True(Reached("HallOfFame"));
            Assert.False(GameManagementLocator.GamePersistence.HasSavedGame);
            HallOfFameEntry retired = Assert.Single(HallEntries());
            // Two kills give 40 and money gives 200, so the retired run scores 240.
            Assert.Equal(("Marcus", SavedGameOverReason.Retired, "Campaign.Ilerda", 40, 200, 240),
                (retired.PlayerName, retired.GameOverReason, retired.GameOverDescription, retired.ScoreComponents.VanquishedScore,
                retired.ScoreComponents.MoneyScore, retired.Score));

            bool won = false;
            player.Won += (sender, args) => won = true;
            NewRun(1).RegisterWon();

            Assert.True(won);
            // The hall lists runs by score, the retired 240 before the won 20, and both endings
            // reported their score.
            Assert.Equal(new[] { (SavedGameOverReason.Retired, 240), (SavedGameOverReason.Won, 20) },
                HallEntries().Select(e => (e.GameOverReason, e.Score)));
            Assert.Equal(new[] { 240, 20 }, finalScores);
            Assert.Empty(Host.Errors);
        }

        [Fact]
        public void AFullHallTakesABetterRunInPlaceOfTheWorstAndAWorseRunClosesToTheMenu()
        {
            StartGame();
            // Ten deaths with 1 to 10 kills fill the hall with scores from 20 to 200; each screen
            // is destroyed, with a frame to let it go.
            for (int kills = 1; kills <= 10; kills++)
            {
                Object.Destroy(DieBy(NewRun(kills), "Enemy.Gaul"));
                Host.Step();
            }
            ChangeScene("Battle");

            // A run with no kills scores below the worst entry, so the hall keeps its old last
            // score of 20 and the screen closes to the menu.
            Close(DieBy(NewRun(0), "Enemy.Gaul"));
            Assert.True(Reached("MainMenu"));
            Assert.Equal(20, HallEntries().Last().Score);

            // Three kills score 60, which replaces the worst entry of 20, so the list now holds 60
            // twice.
            Close(DieBy(NewRun(3), "Enemy.Gaul"));
            Assert.True(Reached("HallOfFame"));
            Assert.Equal(new[] { 200, 180, 160, 140, 120, 100, 80, 60, 60, 40 }, HallEntries().Select(e => e.Score));
            Assert.Empty(Host.Errors);
        }

        [Fact]
        public void DemoEndRecordsAWonDemoRunAndItsScreenClosesToTheHall()
        {
            StartGame();
            NewRun(1);
            GameManagementLocator.GamePersistence.Save();

            // The demo end is built on the game-over screen that it names.
            GameObject demoEnd = Host.CreateObject(@"{ ""name"": ""DemoEnd"", ""components"": [
                { ""type"": ""Vellezo.Rlcs.Demo.DemoEnd"", ""fields"": { ""gameOverMaster"": ""DemoEnd"" } },
                { ""type"": ""Vellezo.Rlcs.GameOver.GameOverMaster"", ""fields"": { ""txtGameOver"": ""Text"", ""btnClose"": ""Close"",
                  ""killedLocKey"": ""GameOver.Killed"", ""retiredLocKey"": ""GameOver.Retired"", ""wonLocKey"": ""GameOver.Won"",
                  ""wonDemoLocKey"": ""GameOver.WonDemo"" } } ],
              ""children"": [ { ""name"": ""Text"", ""components"": [ { ""type"": ""UnityEngine.UI.Text"" } ] },
                              { ""name"": ""Close"", ""components"": [ { ""type"": ""UnityEngine.UI.Button"" } ] } ] }");
            // One frame lets the demo end record the run and fill in the screen.
            Host.Step();

            Assert.Equal("You reached the end of the demo.", Find<Text>(demoEnd, "Text").text);
            HallOfFameEntry entry = Assert.Single(HallEntries());
            // The demo run is stored as WonDemo, with 20 for its single kill.
            Assert.Equal((SavedGameOverReason.WonDemo, 20), (entry.GameOverReason, entry.Score));
            Assert.False(GameManagementLocator.GamePersistence.HasSavedGame);
            Close(demoEnd);
            Assert.True(Reached("HallOfFame"));
            Assert.Empty(Host.Errors);
        }

        [Fact]
        public void AfterDeathTheHallListsTheRunsHighlightsTheNewOneShowsDetailsAndClosesToTheMenu()
        {
            // Written before the game starts, so the hall already holds the earlier run.
            WriteHall(EarlierHall);
            StartGame();
            Close(DieBy(NewRun(1), "Enemy.Gaul"));
            Assert.True(Reached("HallOfFame"));

            GameObject hall = Host.CreateObject(HallScene);
            Host.Step();

            Assert.False(Find<Text>(hall, "NoEntries").gameObject.activeSelf);
            GameObject[] rows = hall.GetComponentsInChildren<HallOfFameItem>(true).Select(r => r.gameObject).ToArray();
            // The earlier run's 350 is the sum of its score components (60 + 40 + 50 + 200), so it
            // is listed above the new run's 20.
            Assert.Equal(new[] { "1|Gaius|Optio|350", "2|Marcus|Miles|20" }, rows.Select(r => string.Join("|",
                Texts(r, "Order"), Texts(r, "Name"), Texts(r, "Rank"), Texts(r, "Score"))));
            // Each row's icon follows how its run ended: retired for the earlier run, fallen for
            // the new one.
            Assert.Equal(new[] { "hof_retired", "hof_fallen" }, rows.Select(r => Find<Image>(r, "EndIcon").sprite.name));
            // Only the new run's background takes the highlight colour set in HallScene.
            Assert.Equal(new[] { false, true }, rows.Select(r => Find<Image>(r, "Background").color == new Color(1, 1, 0, 1)));
            // The scroll starts at the bottom of the list, where the new run's row sits.
            Assert.Equal(0f, Find<ScrollRect>(hall, "Scroll").verticalNormalizedPosition);
            // Decoration quantities are shown as bold coloured rich text, torques before armilla.
            Assert.Equal("<b><color=#FFCC00>1</color></b>|<b><color=#FFCC00>2</color></b>", Texts(rows[0], "Quantity"));

            // The earlier run's details.
            GameObject details = Find<HallOfFameDetailDisplay>(rows[0], "Details").gameObject;
            Click(rows[0], "OpenDetails");
            Assert.True(details.activeSelf);
            Assert.Equal("Retired|Campaign.Ilerda|Virtue", string.Join("|", Texts(details, "EndType"),
                Texts(details, "EndDescription"), Texts(details, "VirtueName")));
            Assert.Equal(7f, Find<Slider>(details, "Virtue").value);
            Assert.Equal("Enemy.Gaul|Enemy.Iberian|Enemy.Numidian", Texts(details, "Enemy"));
            // Plain vanquished enemies carry an empty kind, while shared and wounded ones are
            // labelled.
            Assert.Equal("|Shared|Wounded", Texts(details, "Kind"));
            Assert.Equal("3|1|2|1|2", Texts(details, "Count"));
            Assert.Equal("Torques|Armilla", Texts(details, "Title"));
            // Both notices for an empty list have no text for a run that has decorations and
            // kills.
            Assert.Equal("", Texts(details, "NoDecorations") + Texts(details, "NoVanquished"));

            Close(hall);
            Assert.True(Reached("MainMenu"));
            Assert.Empty(Host.Errors);
        }

        [Fact]
        public void AnUnreadableHallFileOpensAnEmptyHall()
        {
            // A hall file that breaks off partway through its JSON.
            WriteHall("{ \"entries\": [ { \"playerName\": ");
            StartGame();
            ChangeScene("HallOfFame");

            GameObject hall = Host.CreateObject(HallScene);
            Host.Step();

            // The broken file is read as an empty hall: the notice is shown, there are no rows,
            // and no error is logged.
            Assert.True(Find<Text>(hall, "NoEntries").gameObject.activeSelf);
            Assert.Empty(hall.GetComponentsInChildren<HallOfFameItem>(true));
            Assert.Empty(Host.Errors);
        }
    }
}
