using System.Linq;
using PixelCrushers.DialogueSystem;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Vellezo.Rlcs.Characters.UI;
using Vellezo.Rlcs.Inventory.UI;
using Xunit;

namespace Rlcs.Tests
{
    /// <summary>
    /// B1-B3: the battle scene's board (BattleInitializer), continuing or ending the battle, and its score.
    /// </summary>
    public class BattleTests : CombatGameTest
    {
        // The battle scene: its hub narration, title, next lull, board prefabs, prize, goals and the phases that allow
        // equipment changes.
        private const string BattleScene = @"{ ""name"": ""Battle"", ""components"": [ { ""type"": ""Vellezo.Rlcs.Battle.BattleInitializer"", ""fields"": {
            ""battleHub"": ""Battle/Hub"", ""battleTitle"": ""Battle.Title"", ""nextLull"": { ""m_SceneName"": ""Lull"" },
            ""battlePrefab"": ""Battle/BattleBoard"", ""luaBattlePhasePrefab"": ""Battle/LuaBattleHelper"", ""battleSkillPrize"": 1,
            ""skillBonusGoal"": ""Battle/Score/SkillBonusGoal"", ""decorationGoals"": [ ""Battle/Score/ArmillaGoal"", ""Battle/Score/PhaleraeGoal"" ],
            ""eqUnlockedBattlePhases"": [ 2 ] } } ] }";

        /// <summary>A new game enters the battle scene at the given phase of its story.</summary>
        private GameObject EnterBattle(int phase)
        {
            NewGame();
            ChangeScene("Battle");
            // Set before the scene object is created; the tests expect phase 1 to lock equipment
            // and phase 2, listed in eqUnlockedBattlePhases, to free it.
            DialogueLua.SetVariable("BattlePhase", phase);
            return Host.CreateObject(BattleScene);
        }

        [Fact]
        public void TheBattleSceneSetsUpItsBoardWithTitleScoreAndEquipmentLockedOutsideItsPhases()
        {
            GameObject battle = EnterBattle(1);

            Assert.Equal("Battle.Title", Find<Text>(battle, "BattleTitle").text);
            Assert.True(Find<Button>(battle, "BattleContinue").gameObject.activeSelf);
            Assert.False(Find<Button>(battle, "BattleEnd").gameObject.activeSelf);
            Assert.Same(battle.GetComponentInChildren<Vellezo.Rlcs.Battle.Score.ScoreMeter>(), Player.ScoreMeter);
            // Phase 1 is not an unlocked phase, so the button locks equipment and the lock image
            // shows.
            Assert.True(Find<ButtonToEquipment>(battle, "BattleEquipmentButton").LockEquipment);
            Assert.True(Find<Image>(battle, "BattleEquipmentLock").gameObject.activeSelf);
            Assert.Empty(Host.Errors);
        }

        [Fact]
        public void ContinueResumesTheBattleAndEndingItGivesSkillsADecorationAPromotionAndTheNextLull()
        {
            GameObject battle = EnterBattle(2);
            Assert.False(Find<ButtonToEquipment>(battle, "BattleEquipmentButton").LockEquipment);
            Assert.True(Click(battle, "BattleContinue"));
            // The conversation started is battleHub's Battle/Hub under a Campaign1/ prefix.
            Assert.Equal("Campaign1/Battle/Hub", DialogueManager.lastConversationStarted);
            Assert.True(DialogueManager.isConversationActive);

            // The hub's last conversation declares the battle over: the board offers to end it.
            Lua.Run("BattleIsOver()");
            DialogueManager.StopConversation();
            Assert.False(Find<Button>(battle, "BattleContinue").gameObject.activeSelf);
            // A score of 45 is expected to pass the skill bonus goal and earn the Armilla's
            // credits.
            Player.ScoreMeter.AddScore(45, false);
            // With both opinions at 10 the test expects a promotion to rank 1, Optio.
            Player.PlayerOpinions.Comrades.Score = 10;
            Player.PlayerOpinions.Superior.Score = 10;
            // Health 10 is the base that the recovery checked below adds to.
            Player.Stats.Health = 10;
            int sword = Player.Skills.ShortSword;

            // The prize, the bonus of a score over its goal, the decoration its credits earn, the promotion the opinions allow,
            // then the health recovered and the next lull.
            Assert.True(Click(battle, "BattleEnd"));
            Assert.StartsWith("The battle has taught you:", Alert);
            Assert.Contains("Short sword skill rises by 1.", Alert);
            Assert.True(Click(boot, "AlertContinue"));
            Assert.StartsWith("Your deeds earn you more:", Alert);
            Assert.Contains("Javelin skill rises by 2.", Alert);
            Assert.True(Click(boot, "AlertContinue"));
            Assert.Equal(sword + 1 + 2, Player.Skills.ShortSword);
            GameObject award = LiveAll<DecorationAwardedDisplay>().Single().gameObject;
            Assert.Equal("Armilla", Find<Text>(award, "Title").text);
            Assert.True(Click(award, "Close"));
            Assert.Equal(1, Player.DecorationsCase.DecorationQuantity("armilla"));
            Assert.Equal(1, Player.Rank.CurrentRank);
            Assert.Equal("You are promoted: you are now Optio.", Alert);
            Assert.Equal("Battle", SceneManager.GetActiveScene().name);
            // Retried until the promotion alert's continue takes a click, within the limit of 100.
            Assert.True(Host.RunUntil(() => Click(boot, "AlertContinue"), 100));
            // Recovery adds Constitution * 0.3 rounded down: Constitution 15 gives 10 + 4 = 14.
            Assert.Equal(10 + Mathf.FloorToInt(Player.Attributes.Constitution * 0.3f), Player.Stats.Health);
            Assert.True(Reached("Lull"));
            Assert.Empty(Host.Errors);
        }

        [Fact]
        public void KillsAndWoundsInTheBattlesCombatsRaiseItsScoreWhichQuittingSaves()
        {
            EnterBattle(1);
            Launch("LineOfMen", 51);
            FighterAt(Enemy).Stats.Health = 1;
            FighterAt(LeftEnemy).Stats.Health = 15;

            // The line fights until its rotation: one warrior falls to the player, the other is left seriously wounded.
            Assert.True(Fight(() => Alert == RotationEnd, 20000, CloseIn, Attack, Torso));
            Assert.Contains(("Character.GallicWarrior", 1), Player.DefeatedEnemies.VanquishedRecords.Select(r => (r.NameLocKey, r.Quantity)));
            Assert.Contains(("Character.GallicWarrior", 1), Player.DefeatedEnemies.WoundedVanquishedRecords.Select(r => (r.NameLocKey, r.Quantity)));
            var saved = Player.ScoreMeter.GetSaveData();
            // A kill scores 10, a wound a third of it.
            Assert.Equal((14, 14, 14), (saved.Score, saved.Credits, Player.DefeatedEnemies.Score));

            Assert.True(Host.Quit());
            string save = System.IO.File.ReadAllText(SaveFile);
            // Quitting writes the meter's score to the save file.
            Assert.Contains("\"score\": " + saved.Score, save);
            Assert.Empty(Host.Errors);
        }
    }
}
