using System;
using System.Collections.Generic;
using System.Linq;
using PixelCrushers.DialogueSystem;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.Combat;
using Vellezo.Rlcs.Combat.CustomEvents;
using Vellezo.Rlcs.Combat.Messages;
using Vellezo.Rlcs.Combat.UI;
using Vellezo.Rlcs.Combat.UI.Buttons;
using Vellezo.Rlcs.Management;
using Xunit;

namespace Rlcs.Tests
{
    /// <summary>
    /// C1-C5, C7, C8, C10, C11: a combat launched from the dialogue (LaunchCombat), fought on frames through the
    /// combat screen of the boot object, with the two combats of the Campaign1 bundle (StreamingAssets/Combats).
    /// </summary>
    public class CombatTests : GameTest
    {
        private const string Enemy = "CombatEnemyPlace", LeftEnemy = "CombatLeftEnemyPlace", RightEnemy = "CombatRightEnemyPlace";
        private const string Attack = "Combat.Action.Attack", Torso = "BodyPart.Torso", CloseIn = "Combat.Action.CloseIn";

        private readonly List<string> log = new List<string>();
        private readonly List<string> alerts = new List<string>();
        private GameObject boot;

        private IPlayer Player => PlayerLocator.GetPlayer();

        public override void Dispose()
        {
            CombatMessageStream.LogMessage -= OnLog;
            if (boot != null)
            {
                // Unity would disable and destroy the objects on leaving: the combat screen lets the static streams go.
                UnityEngine.Object.Destroy(boot);
                Host.Step();
            }
            base.Dispose();
        }

        /// <summary>A new game, then the dialogue's LaunchCombat(campaign, combat) command.</summary>
        private void Launch(string combat, int seed)
        {
            boot = StartGame();
            GameManagementLocator.GamePersistence.Reset();
            UnityEngine.Random.InitState(seed);
            CombatMessageStream.LogMessage += OnLog;
            DialogueManager.PlaySequence("LaunchCombat(Campaign1, " + combat + ")");
            Host.Run(2);
        }

        private void OnLog(object sender, ActionMessageEventArgs e)
        {
            log.Add(e.Message);
        }

        /// <summary>The opening throw's conversation ends (the player did not throw): the melee is set up.</summary>
        private void SkipFirstThrow()
        {
            DialogueManager.StopConversation();
            Host.Run(30);
        }

        private ICharacter FighterAt(string placement)
        {
            return Find<FighterPlacement>(boot, placement).GetComponentInChildren<FighterUI>(true).CurrentCharacter;
        }

        private static bool Click(Button button)
        {
            if (!button.gameObject.activeInHierarchy || !button.IsInteractable())
            {
                return false;
            }
            button.OnPointerClick(new PointerEventData(null) { button = PointerEventData.InputButton.Left });
            return true;
        }

        private int Round => int.TryParse(Find<Text>(boot, "CombatRoundNumber").text, out int round) ? round : 0;

        private string Alert => Find<Transform>(boot, "AlertPanel").gameObject.activeSelf ? Find<Text>(boot, "AlertText").text : null;

        /// <summary>The alerts on screen, each read and continued.</summary>
        private List<string> ReadAlerts()
        {
            var alerts = new List<string>();
            while (Alert != null && alerts.Count < 10)
            {
                alerts.Add(Alert);
                Click(Find<Button>(boot, "AlertContinue"));
            }
            return alerts;
        }

        /// <summary>
        /// Plays frames until done: alerts are read and continued, and on the player's turn the first of the choices
        /// the screen offers is clicked (an action, then its detail).
        /// </summary>
        private bool Fight(Func<bool> done, int maxFrames, params string[] choices)
        {
            return Fight(done, maxFrames, () => choices);
        }

        private bool Fight(Func<bool> done, int maxFrames, Func<string[]> choosing)
        {
            for (int i = 0; i < maxFrames; i++)
            {
                if (done())
                {
                    return true;
                }
                if (Alert != null)
                {
                    alerts.Add(Alert);
                    Click(Find<Button>(boot, "AlertContinue"));
                }
                else
                {
                    ActionButton[] buttons = boot.GetComponentsInChildren<ActionButton>();
                    foreach (string choice in choosing())
                    {
                        ActionButton button = buttons.FirstOrDefault(b => b.GetComponentInChildren<Text>().text == choice
                            && b.GetComponent<Button>().IsInteractable());
                        if (button != null && Click(button.GetComponent<Button>()))
                        {
                            break;
                        }
                    }
                }
                Host.Step();
            }
            return done();
        }

        [Fact]
        public void LaunchCombatStartsTheCampaignCombatWithItsMusicAndOpeningThrow()
        {
            int started = 0;
            EventHandler onStart = (sender, e) => started++;
            Combat.Started += onStart;
            try
            {
                Launch("LineOfMen", 1);

                Assert.Equal(1, started);
                AudioSource music = Find<AudioSource>(boot, "Music");
                Assert.True(music.isPlaying);
                Assert.Equal("Music/Combat", music.clip.name);
                Assert.True(DialogueManager.isConversationActive);
                Assert.Equal("Combat/FirstThrow", DialogueManager.lastConversationStarted);

                // A second combat is refused while this one runs.
                DialogueManager.PlaySequence("LaunchCombat(Campaign1, VsPhalanx)");
                Host.Run(2);
                Assert.Equal(1, started);
                Assert.Empty(Host.Errors);
            }
            finally
            {
                Combat.Started -= onStart;
                DialogueManager.StopConversation();
            }
        }

        [Fact]
        public void OpeningThrowKillsItsTargetForThePlayerAndWoundsThePhalanx()
        {
            Launch("VsPhalanx", 2);
            Assert.Equal("Campaign1/Phalanx/FirstThrow", DialogueManager.lastConversationStarted);
            int mood = Player.Stats.Mood;

            // The conversation's throw: on target, then the kill attempt (3: killed).
            Assert.True(Lua.Run("return FirstThrowOnTarget()").asBool);
            Assert.Equal(1, Player.Inventory.Javelin.Javelins);
            Assert.Equal(3, Lua.Run("return FirstThrowKillAttempt(false)").asInt);
            Assert.Contains(Player.DefeatedEnemies.VanquishedRecords, record => record.NameLocKey == "Character.Phalangite");
            Assert.Equal(mood + 2, Player.Stats.Mood);

            SkipFirstThrow();
            ICharacter phalanx = FighterAt(Enemy);
            Assert.Equal("Character.Phalanx", phalanx.CharName);
            Assert.InRange(phalanx.Stats.Health, 1, phalanx.Stats.MaxHealth - 1);
            Assert.Contains(ReadAlerts(), alert => alert.Contains("Combat.Gain.Increased"));
            Assert.Empty(Host.Errors);
        }

        [Fact]
        public void SidesSpawnThenTheChiefArrivesOnRoundTwoAndOneFallenWarriorIsReplaced()
        {
            Launch("LineOfMen", 4);
            SkipFirstThrow();

            Assert.Same(Player, FighterAt("CombatPlayerPlace"));
            Assert.Equal("Character.Legionary", FighterAt("CombatLeftAllyPlace").CharName);
            ICharacter first = FighterAt(Enemy), second = FighterAt(LeftEnemy);
            Assert.Equal("Character.GallicWarrior", first.CharName);
            Assert.Equal("Character.GallicWarrior", second.CharName);
            Assert.Null(FighterAt(RightEnemy));
            var entries = new List<(int Round, string Name)>();
            foreach (string place in new[] { Enemy, LeftEnemy, RightEnemy })
            {
                Find<FighterPlacement>(boot, place).CharacterLoaded += (sender, e) => entries.Add((Round, FighterAt(place).CharName));
            }
            var falls = new List<int>();
            first.Fighter.Ko += (sender, e) => falls.Add(Round);
            second.Fighter.Ko += (sender, e) => falls.Add(Round);

            // Both warriors are wounded and fall; the line has one replacement, which enters two rounds after the first fall.
            first.Stats.Health = 1;
            second.Stats.Health = 1;
            Assert.True(Fight(() => alerts.Contains("Rotation.End"), 20000, CloseIn, Attack, Torso));
            Assert.Equal(2, falls.Count);
            Assert.Contains("Combat.Spawn.ChiefArrives", alerts);
            Assert.Equal((2, "Character.GallicChief"), entries[0]);
            Assert.Equal((falls[0] + 2, "Character.GallicWarrior"), Assert.Single(entries.Skip(1)));
            Assert.Empty(Host.Errors);
        }

        [Fact]
        public void ThrowingAJavelinBeforeTheMeleeSpendsItOnTheTarget()
        {
            Launch("LineOfMen", 3);
            SkipFirstThrow();
            ICharacter target = FighterAt(Enemy);

            Assert.True(Fight(() => Find<Transform>(boot, "CombatChoices").childCount > 0, 60));
            string[] offered = boot.GetComponentsInChildren<ActionButton>().Select(b => b.GetComponentInChildren<Text>().text).ToArray();
            Assert.Equal(new[] { "Combat.Action.Throw", CloseIn }, offered);
            Assert.True(Fight(() => log.Contains("Combat.Throw.Success.Log"), 300, "Combat.Action.Throw"));
            Assert.Equal(1, Player.Inventory.Javelin.Javelins);
            Assert.Equal(2, Player.Stats.Fatigue);
            Assert.True(Fight(() => Round == 1, 300));
            Assert.InRange(target.Stats.Health, 1, target.Stats.MaxHealth - 1);
            Assert.Empty(Host.Errors);
        }

        [Fact]
        public void RoundsRunByInitiativeWithMissedAndExtraActionsOnlyFromRoundTwo()
        {
            Launch("LineOfMen", 11);
            SkipFirstThrow();
            ICharacter[] fighters = { Player, FighterAt("CombatLeftAllyPlace"), FighterAt(Enemy), FighterAt(LeftEnemy) };
            var acted = new List<(int Round, ICharacter Fighter)>();
            var missed = new List<(int Round, ICharacter Fighter)>();
            var extra = new List<(int Round, ICharacter Fighter)>();
            foreach (ICharacter fighter in fighters)
            {
                fighter.Fighter.ActionStarted += (sender, e) => acted.Add((Round, fighter));
                fighter.Fighter.MissedAction += (sender, e) => missed.Add((Round, fighter));
                fighter.Fighter.MultiAction += (sender, e) => extra.Add((Round, fighter));
            }

            // Closing in spends no javelin; the player's close-in is the only action of the throwing phase.
            Assert.True(Fight(() => Round == 1, 300, CloseIn));
            Assert.Equal(2, Player.Inventory.Javelin.Javelins);
            acted.Clear();
            Assert.True(Fight(() => Round == 4, 6000, Attack, Torso));

            // Round 1: everyone once, by Quickness, then Coordination.
            ICharacter[] first = acted.Where(a => a.Round == 1).Select(a => a.Fighter).ToArray();
            Assert.Equal(fighters.OrderByDescending(f => f.Attributes.Quickness).ThenByDescending(f => f.Attributes.Coordination)
                .Select(f => f.Attributes.Quickness), first.Select(f => f.Attributes.Quickness));
            Assert.Equal(4, first.Distinct().Count());
            Assert.DoesNotContain(missed.Concat(extra), a => a.Round == 1);

            // Rounds 2 and 3: one action each, none for who missed it, a second one for who got an extra.
            Assert.NotEmpty(missed);
            Assert.NotEmpty(extra);
            foreach (int round in new[] { 2, 3 })
            {
                foreach (ICharacter fighter in fighters)
                {
                    int expected = 1 - missed.Count(m => m == (round, fighter)) + extra.Count(m => m == (round, fighter));
                    Assert.Equal(expected, acted.Count(a => a == (round, fighter)));
                }
            }
            Assert.Empty(Host.Errors);
        }

        [Fact]
        public void AnEnemyWithoutStanceRecoversAndTheAiUsesNoPlayerAction()
        {
            Launch("LineOfMen", 6);
            SkipFirstThrow();
            ICharacter warrior = FighterAt(LeftEnemy);
            var commands = new List<(ICharacter Fighter, string Command)>();
            foreach (ICharacter fighter in new[] { FighterAt("CombatLeftAllyPlace"), FighterAt(Enemy), warrior })
            {
                fighter.ActionHandler.Command += (sender, e) => commands.Add((fighter, e.ActionCommand.GetType().Name));
            }
            Assert.True(Fight(() => Round == 1, 300, CloseIn));

            warrior.Stats.Stance = 0.05f;
            Assert.True(Fight(() => commands.Any(c => c.Fighter == warrior), 3000, Attack, Torso));
            Assert.Equal("RecoverActionCommand", commands.First(c => c.Fighter == warrior).Command);

            Assert.True(Fight(() => Round == 4, 6000, Attack, Torso));
            string[] aiCommands = { "AttackActionCommand", "FeintActionCommand", "KnockdownActionCommand", "RecoverActionCommand",
                "RespiteActionCommand", "NullActionCommand" };
            Assert.All(commands, c => Assert.Contains(c.Command, aiCommands));
            Assert.Contains(commands, c => c.Command == "AttackActionCommand");
            Assert.Empty(Host.Errors);
        }

        /// <summary>What one of the player's actions did: its outcome message and the values before and after.</summary>
        private sealed class Resolution
        {
            public string Outcome;
            public float PlayerStance, PlayerStanceAfter, TargetStance, TargetStanceAfter;
            public int PlayerFatigue, PlayerFatigueAfter, TargetHealth, TargetHealthAfter;
        }

        private List<Resolution> RecordPlayerActions()
        {
            var resolutions = new List<Resolution>();
            Resolution current = null;
            ICharacter target = null;
            int from = 0;
            Player.Fighter.ActionStarted += (sender, e) =>
            {
                target = Find<Vellezo.Rlcs.Combat.UI.Targeting.TargetSelectionGroup>(boot, "CombatTargets").CurrentTarget ?? Player;
                from = log.Count;
                current = new Resolution { PlayerStance = Player.Stats.Stance, PlayerFatigue = Player.Stats.Fatigue,
                    TargetStance = target.Stats.Stance, TargetHealth = target.Stats.Health };
            };
            Player.Fighter.EndOfAction += (sender, e) =>
            {
                current.Outcome = log.Skip(from + 1).FirstOrDefault();
                current.PlayerStanceAfter = Player.Stats.Stance;
                current.PlayerFatigueAfter = Player.Stats.Fatigue;
                current.TargetStanceAfter = target.Stats.Stance;
                current.TargetHealthAfter = target.Stats.Health;
                resolutions.Add(current);
            };
            return resolutions;
        }

        /// <summary>A stance loss within [min, max] (less if the stance hit zero).</summary>
        private static void AssertStanceLoss(float before, float after, float min, float max)
        {
            Assert.InRange(before - after, after <= 0f ? 0f : min - 0.002f, max + 0.002f);
        }

        [Fact]
        public void MeleeActionsChangeHealthStanceAndFatigueAsTheirRulesSay()
        {
            Launch("LineOfMen", 21);
            SkipFirstThrow();
            List<Resolution> resolutions = RecordPlayerActions();
            string[][] plan =
            {
                new[] { Attack, Torso }, new[] { "Combat.Action.Respite" }, new[] { "Combat.Action.Feint", "Combat.SubAction.Feint" },
                new[] { "Combat.Action.Knockdown", "Combat.SubAction.ShieldBash" }, new[] { "Combat.Action.Recover" },
                new[] { "Combat.Action.SoftSpotAttack", "BodyPart.Head" }
            };
            string[] kinds = { "Attack", "Feint", "Knockdown", "Recover", "Respite" };
            Func<Resolution, string> kind = r => (r.Outcome + "..").Split('.')[1];
            Assert.True(Fight(() => Player.DefeatedEnemies.LastCombatLength > 0, 30000,
                () => plan[resolutions.Count(r => r.Outcome != "") % plan.Length].Concat(new[] { CloseIn, Attack, Torso }).ToArray()),
                string.Join(",", resolutions.Select(r => r.Outcome)) + " H" + Player.Stats.Health + " " + DialogueManager.lastConversationStarted);
            Assert.All(kinds, k => Assert.Contains(resolutions, r => kind(r) == k));

            foreach (Resolution r in resolutions.Where(r => !string.IsNullOrEmpty(r.Outcome)))
            {
                int fatigue = r.PlayerFatigueAfter - r.PlayerFatigue, wound = r.TargetHealth - r.TargetHealthAfter;
                switch (r.Outcome.Replace("Combat.", "").Replace(".Log", ""))
                {
                    case "Attack.Success":
                    case "Attack.Grazed":
                        Assert.True(wound > 0);
                        Assert.Equal((2, r.PlayerStance), (fatigue, r.PlayerStanceAfter));
                        break;
                    case "Attack.Failure":
                        Assert.Equal((0, 2), (wound, fatigue));
                        AssertStanceLoss(r.PlayerStance, r.PlayerStanceAfter, 0.05f, 0.15f);
                        break;
                    case "Feint.Success":
                        Assert.Equal(2, fatigue);
                        AssertStanceLoss(r.TargetStance, r.TargetStanceAfter, 0.2f, 0.35f);
                        break;
                    case "Feint.Resisted":
                        AssertStanceLoss(r.TargetStance, r.TargetStanceAfter, 0.06f, 0.105f);
                        break;
                    case "Feint.Failure":
                        Assert.Equal((2, r.TargetStance), (fatigue, r.TargetStanceAfter));
                        break;
                    case "Knockdown.Success":
                        Assert.Equal(4, fatigue);
                        AssertStanceLoss(r.TargetStance, r.TargetStanceAfter, 0.3f, 0.5f);
                        break;
                    case "Knockdown.Resisted":
                        AssertStanceLoss(r.TargetStance, r.TargetStanceAfter, 0.09f, 0.15f);
                        AssertStanceLoss(r.PlayerStance, r.PlayerStanceAfter, 0.05f, 0.1f);
                        break;
                    case "Knockdown.Failure":
                        Assert.Equal(r.TargetStance, r.TargetStanceAfter);
                        AssertStanceLoss(r.PlayerStance, r.PlayerStanceAfter, 0.1f, 0.2f);
                        break;
                    case "Recover.Success":
                    case "Recover.Undisturbed":
                        Assert.Equal(1, fatigue);
                        Assert.Equal(Mathf.Min(1f, r.PlayerStance + 0.35f), r.PlayerStanceAfter, 3);
                        break;
                    case "Recover.Failure":
                        Assert.Equal((1, r.PlayerStance), (fatigue, r.PlayerStanceAfter));
                        break;
                    case "Respite.Success":
                        Assert.Equal(-1, fatigue);
                        break;
                    case "Respite.Failure":
                        Assert.Equal(0, fatigue);
                        break;
                    default:
                        Assert.Fail("Unexpected outcome " + r.Outcome);
                        break;
                }
            }
            Assert.Empty(Host.Errors);
        }
    }
}
