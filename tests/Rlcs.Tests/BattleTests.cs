using System.Linq;
using PixelCrushers.DialogueSystem;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Vellezo.Rlcs.Battle;
using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.Characters.UI;
using Vellezo.Rlcs.Combat.UI;
using Vellezo.Rlcs.Combat.UI.Buttons;
using Vellezo.Rlcs.Inventory.UI;
using Vellezo.Rlcs.Management;
using Xunit;

namespace Rlcs.Tests
{
    /// <summary>
    /// B1-B3: the battle scene's board (BattleInitializer), continuing or ending the battle, and its score.
    /// </summary>
    public class BattleTests : GameTest
    {
        // The battle scene: its hub narration, title, next lull, board prefabs, prize, goals and the phases that allow
        // equipment changes.
        private const string BattleScene = @"{ ""name"": ""Battle"", ""components"": [ { ""type"": ""Vellezo.Rlcs.Battle.BattleInitializer"", ""fields"": {
            ""battleHub"": ""Battle/Hub"", ""battleTitle"": ""Battle.Title"", ""nextLull"": { ""m_SceneName"": ""Lull"" },
            ""battlePrefab"": ""Battle/BattleBoard"", ""luaBattlePhasePrefab"": ""Battle/LuaBattleHelper"", ""battleSkillPrize"": 1,
            ""skillBonusGoal"": ""Battle/Score/SkillBonusGoal"", ""decorationGoals"": [ ""Battle/Score/ArmillaGoal"", ""Battle/Score/PhaleraeGoal"" ],
            ""eqUnlockedBattlePhases"": [ 2 ] } } ] }";

        private GameObject boot;

        private IPlayer Player => PlayerLocator.GetPlayer();

        public override void Dispose()
        {
            if (boot != null)
            {
                // Unity would destroy the objects on leaving: the combat screen lets the static streams go.
                Object.Destroy(boot);
                Host.Step();
            }
            base.Dispose();
        }

        /// <summary>A new game enters the battle scene at the given phase of its story.</summary>
        private GameObject EnterBattle(int phase)
        {
            boot = StartGame();
            GameManagementLocator.GamePersistence.Reset();
            GameManagementLocator.SceneChanger.LoadScene("Battle");
            Assert.True(Reached("Battle"));
            DialogueLua.SetVariable("BattlePhase", phase);
            return Host.CreateObject(BattleScene);
        }

        // Frames until the scene is active and the fade of the scene change is over.
        private bool Reached(string scene)
        {
            CanvasGroup fader = Find<CanvasGroup>(boot, "Fader");
            return Host.RunUntil(() => SceneManager.GetActiveScene().name == scene && fader.alpha == 0f, 200);
        }

        private static bool Click(Button button)
        {
            if (!button.gameObject.activeInHierarchy || !button.IsInteractable())
            {
                return false;
            }
            button.onClick.Invoke();
            return true;
        }

        [Fact]
        public void TheBattleSceneSetsUpItsBoardWithTitleScoreAndEquipmentLockedOutsideItsPhases()
        {
            GameObject battle = EnterBattle(1);

            Assert.Equal("Battle.Title", Find<Text>(battle, "BattleTitle").text);
            Assert.True(Find<Button>(battle, "BattleContinue").gameObject.activeSelf);
            Assert.False(Find<Button>(battle, "BattleEnd").gameObject.activeSelf);
            Assert.Same(battle.GetComponentInChildren<Vellezo.Rlcs.Battle.Score.ScoreMeter>(), Player.ScoreMeter);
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
            Assert.Equal("Campaign1/Battle/Hub", DialogueManager.lastConversationStarted);
            Assert.True(DialogueManager.isConversationActive);

            // The hub's last conversation declares the battle over: the board offers to end it.
            Lua.Run("BattleIsOver()");
            DialogueManager.StopConversation();
            Assert.False(Find<Button>(battle, "BattleContinue").gameObject.activeSelf);
            Player.ScoreMeter.AddScore(45, false);
            Player.PlayerOpinions.Comrades.Score = 10;
            Player.PlayerOpinions.Superior.Score = 10;
            Player.Stats.Health = 10;
            int sword = Player.Skills.ShortSword;

            // The prize, the bonus of a score over its goal, the decoration its credits earn, the promotion the opinions allow,
            // then the health recovered and the next lull.
            Assert.True(Click(battle, "BattleEnd"));
            Text alert = Find<Text>(boot, "AlertText");
            Assert.StartsWith("Battle.SkillIncrease", alert.text);
            Assert.True(Click(boot, "AlertContinue"));
            Assert.StartsWith("Battle.SkillBonus", alert.text);
            Assert.True(Click(boot, "AlertContinue"));
            Assert.Equal(sword + 1 + 2, Player.Skills.ShortSword);
            GameObject award = GameObject.FindGameObjectsWithTag("Untagged").Single(go => go.GetComponent<DecorationAwardedDisplay>() != null);
            Assert.Equal("Decoration.armilla", Find<Text>(award, "Title").text);
            Assert.True(Click(award, "Close"));
            Assert.Equal(1, Player.DecorationsCase.DecorationQuantity("armilla"));
            Assert.Equal(1, Player.Rank.CurrentRank);
            Assert.Equal("You are promoted: you are now Optio.", alert.text);
            Assert.Equal("Battle", SceneManager.GetActiveScene().name);
            Assert.True(Host.RunUntil(() => Click(boot, "AlertContinue"), 100));
            Assert.Equal(10 + Mathf.FloorToInt(Player.Attributes.Constitution * 0.3f), Player.Stats.Health);
            Assert.True(Reached("Lull"));
            Assert.Empty(Host.Errors);
        }

        [Fact]
        public void KillsAndWoundsInTheBattlesCombatsRaiseItsScoreWhichQuittingSaves()
        {
            EnterBattle(1);
            Random.InitState(51);
            DialogueManager.PlaySequence("LaunchCombat(Campaign1, LineOfMen)");
            Host.Run(2);
            DialogueManager.StopConversation();
            Host.Run(30);
            ICharacter[] line = boot.GetComponentsInChildren<FighterUI>(true).Select(ui => ui.CurrentCharacter)
                .Where(c => c != null && c.CharName == "Character.GallicWarrior").ToArray();
            line[0].Stats.Health = 1;
            line[1].Stats.Health = 15;

            // The line fights until its rotation: one warrior falls to the player, the other is left seriously wounded.
            Text alert = Find<Text>(boot, "AlertText");
            for (int i = 0; i < 20000 && !(alert.gameObject.activeInHierarchy && alert.text == "Rotation.End"); i++)
            {
                if (!Click(boot, "AlertContinue"))
                {
                    foreach (string choice in new[] { "Combat.Action.CloseIn", "Combat.Action.Attack", "BodyPart.Torso" })
                    {
                        ActionButton button = boot.GetComponentsInChildren<ActionButton>().FirstOrDefault(b => b.GetComponentInChildren<Text>().text == choice);
                        if (button != null && Click(button.GetComponent<Button>()))
                        {
                            break;
                        }
                    }
                }
                Host.Step();
            }
            Assert.Equal("Rotation.End", alert.text);
            Assert.Contains(("Character.GallicWarrior", 1), Player.DefeatedEnemies.VanquishedRecords.Select(r => (r.NameLocKey, r.Quantity)));
            Assert.Contains(("Character.GallicWarrior", 1), Player.DefeatedEnemies.WoundedVanquishedRecords.Select(r => (r.NameLocKey, r.Quantity)));
            var saved = Player.ScoreMeter.GetSaveData();
            // A kill scores 10, a wound a third of it.
            Assert.Equal((14, 14, 14), (saved.Score, saved.Credits, Player.DefeatedEnemies.Score));

            Assert.True(Host.Quit());
            string save = System.IO.File.ReadAllText(System.IO.Path.Combine(DataFolder, "Saves", "game.sav"));
            Assert.Contains("\"score\": " + saved.Score, save);
            Assert.Empty(Host.Errors);
        }
    }
}
