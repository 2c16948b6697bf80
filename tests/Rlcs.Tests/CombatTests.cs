/*
 * Holds the shared machinery for driving combats, followed by the tests of the combat rules.
 * CombatGameTest starts a combat through the dialogue's LaunchCombat sequence after seeding
 * Unity's random generator, and copies every combat message into log. Its Fight method plays
 * frames: each frame either continues the alert on screen, recording it in alerts, or clicks the
 * first offered choice from a list of labels, so one fixed list such as close in, attack, torso
 * can play a whole rotation. CombatTests hooks a fighter's ActionStarted and EndOfAction events to
 * record stats on both sides of each action. It names each outcome by matching its log line
 * against the localized outcome texts, then checks the differences against a table of rules keyed
 * by outcome.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using PixelCrushers.DialogueSystem;
using UnityEngine;
using UnityEngine.UI;
using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.Characters.Relationships;
using Vellezo.Rlcs.Combat;
using Vellezo.Rlcs.Combat.CustomEvents;
using Vellezo.Rlcs.Combat.Messages;
using Vellezo.Rlcs.Combat.UI;
using Vellezo.Rlcs.Combat.UI.Buttons;
using Vellezo.Rlcs.Common.UI;
using Vellezo.Rlcs.Interface.Localization;
using Xunit;

namespace Rlcs.Tests
{
    /// <summary>
    /// A new game in which the dialogue launches a combat of the Campaign1 bundle (StreamingAssets/Combats), fought on
    /// frames through the combat screen of the boot object.
    /// </summary>
    public abstract class CombatGameTest : GameTest
    {
        /// <summary>
        /// Names of the placement objects inside boot, as FighterAt and Find expect them.
        /// </summary>
        protected const string Enemy = "CombatEnemyPlace", LeftEnemy = "CombatLeftEnemyPlace", RightEnemy = "CombatRightEnemyPlace";
        /// <summary>
        /// Button labels as Choice matches them against the text of each ActionButton.
        /// </summary>
        protected const string Attack = "Attack", Torso = "Torso", CloseIn = "Close in";
        /// <summary>
        /// Alert texts that the done conditions of Fight watch for.
        /// </summary>
        protected const string RotationEnd = "The line rotates: your rank falls back to rest.", RotationNext = "Your rank returns to the front.";

        // The combat log's messages, and the alerts continued in Fight.
        protected readonly List<string> log = new List<string>(), alerts = new List<string>();

        /// <summary>
        /// CombatMessageStream.LogMessage is reached through its type, so it is a static event.
        /// Without the removal, the handler would keep filling this instance's log during later
        /// tests.
        /// </summary>
        public override void Dispose()
        {
            CombatMessageStream.LogMessage -= OnLog;
            base.Dispose();
        }

        /// <summary>
        /// Each combat message is appended in the order it is raised; the outcome checks index into
        /// this list.
        /// </summary>
        private void OnLog(object sender, ActionMessageEventArgs e)
        {
            log.Add(e.Message);
        }

        /// <summary>
        /// The dialogue's LaunchCombat(campaign, combat) command, in a new game unless one is started; then, unless the
        /// test plays it, the opening throw's conversation ends (the player did not throw) and the melee is set up.
        /// </summary>
        protected void Launch(string combat, int seed, bool skipFirstThrow = true)
        {
            // boot == null uses Unity's overloaded equality, so a destroyed boot also counts as
            // absent and a new game is started.
            if (boot == null)
            {
                NewGame();
            }
            // The seed is set before the sequence runs, so the combat's setup draws from the
            // seeded state.
            UnityEngine.Random.InitState(seed);
            // Subscribing before the combat starts captures its very first messages.
            CombatMessageStream.LogMessage += OnLog;
            // This is the command string the dialogue would run; the two frames let the sequencer
            // carry it out.
            DialogueManager.PlaySequence("LaunchCombat(Campaign1, " + combat + ")");
            Host.Run(2);
            if (skipFirstThrow)
            {
                SkipFirstThrow();
            }
        }

        // The text the player reads for a key (for the names of opinions, stats and decorations).
        protected string Text(string key)
        {
            return boot.GetComponent<DsLocalizer>().LocalizeKey(key);
        }

        protected static void SkipFirstThrow()
        {
            // Ending the conversation is the player declining the throw, and the 30 frames let the
            // melee be placed before the caller acts.
            DialogueManager.StopConversation();
            Host.Run(30);
        }

        protected ICharacter FighterAt(string placement)
        {
            // GetComponentInChildren(true) also searches inactive objects. An empty place yields a
            // null CurrentCharacter, as the right enemy place does at the start of LineOfMen.
            return Find<FighterPlacement>(boot, placement).GetComponentInChildren<FighterUI>(true).CurrentCharacter;
        }

        /// <summary>
        /// Round is 0 whenever the round label is not an integer, so conditions such as Round == 1
        /// are simply false until a number shows.
        /// </summary>
        protected int Round => int.TryParse(Find<Text>(boot, "CombatRoundNumber").text, out int round) ? round : 0;

        // The choice (an action or its detail) the screen offers under that label, if the player can click it.
        protected Button Choice(string label)
        {
            // Only active ActionButtons are searched, and of those whose text equals the label,
            // the first interactable one is returned; the result is null when none is clickable.
            return boot.GetComponentsInChildren<ActionButton>().Where(b => b.GetComponentInChildren<Text>().text == label)
                .Select(b => b.GetComponent<Button>()).FirstOrDefault(b => b.IsInteractable());
        }

        /// <summary>
        /// Plays frames until done: alerts are read and continued, and on the player's turn the first of the choices
        /// the screen offers is clicked (an action, then its detail).
        /// </summary>
        protected bool Fight(Func<bool> done, int maxFrames, params string[] choices)
        {
            // Wraps the fixed labels in a function that returns the same array each frame.
            return Fight(done, maxFrames, () => choices);
        }

        protected bool Fight(Func<bool> done, int maxFrames, Func<string[]> choosing)
        {
            // done is checked before every frame and once more at the end, so a condition met by
            // the last frame still counts. At most maxFrames frames are stepped.
            for (int i = 0; i < maxFrames && !done(); i++)
            {
                // The alert is read once per frame, and the same string is what gets recorded.
                string alert = Alert;
                if (alert == null)
                {
                    // choosing runs every frame, so a plan can depend on progress. Select is lazy
                    // under FirstOrDefault, so labels are tried in order and the first one offered
                    // and successfully clicked ends the search. With {Close in, Attack, Torso},
                    // the opening phase clicks Close in and the melee clicks Attack. Once the
                    // parts are open, Attack is no longer offered, so Torso is clicked.
                    choosing().Select(Choice).FirstOrDefault(b => b != null && Click(b));
                }
                else if (Click(boot, "AlertContinue"))
                {
                    // Only alerts whose continue click succeeded are recorded.
                    alerts.Add(alert);
                }
                // Exactly one frame passes per iteration, whatever was clicked.
                Host.Step();
            }
            return done();
        }

        // Frames, alerts read and continued, until the screen offers the choice.
        protected Button AwaitChoice(string label)
        {
            Fight(() => Choice(label) != null, 600);
            // A fresh lookup, which is null if 600 frames passed without the choice being offered.
            return Choice(label);
        }
    }

    /// <summary>
    /// C1-C5, C7, C8, C10, C11: a combat launched from the dialogue (LaunchCombat), fought on frames through the
    /// combat screen of the boot object, with the two combats of the Campaign1 bundle (StreamingAssets/Combats).
    /// </summary>
    public class CombatTests : CombatGameTest
    {
        /// <summary>What one action did: its outcome message and the values of performer and target before and after.</summary>
        private sealed class Resolution
        {
            /// <summary>
            /// Outcome is a localization key such as Combat.Attack.Success.Log. It is the raw log
            /// line when no key matched, and empty when no line followed the announcement.
            /// </summary>
            public string Outcome;
            public float PerformerStance, PerformerStanceAfter, TargetStance, TargetStanceAfter;
            public int PerformerFatigue, PerformerFatigueAfter, TargetHealth, TargetHealthAfter, PerformerHealth, PerformerHealthAfter;
        }

        /// <summary>
        /// Hooks the performer's action events and returns a list that fills as actions end, so
        /// callers read it after fighting. target is asked at the start of each action, and the
        /// performer stands in for himself when there is no target. The first new log line is the
        /// announcement ("X attacks."), so the outcome is taken from the line after it.
        /// </summary>
        private List<Resolution> RecordActions(ICharacter performer, Func<ICharacter> target)
        {
            var resolutions = new List<Resolution>();
            Resolution current = null;
            ICharacter aimed = null;
            int from = 0;
            performer.Fighter.ActionStarted += (sender, e) =>
            {
                aimed = target() ?? performer;
                from = log.Count;
                current = new Resolution { PerformerStance = performer.Stats.Stance, PerformerFatigue = performer.Stats.Fatigue,
                    TargetStance = aimed.Stats.Stance, TargetHealth = aimed.Stats.Health, PerformerHealth = performer.Stats.Health };
            };
            performer.Fighter.EndOfAction += (sender, e) =>
            {
                // With no second line, the empty string is matched against no template and stays
                // empty, and AssertRules then skips that action.
                current.Outcome = OutcomeKey(log.Skip(from + 1).FirstOrDefault() ?? "");
                current.PerformerStanceAfter = performer.Stats.Stance;
                current.PerformerFatigueAfter = performer.Stats.Fatigue;
                current.TargetStanceAfter = aimed.Stats.Stance;
                current.TargetHealthAfter = aimed.Stats.Health;
                current.PerformerHealthAfter = performer.Stats.Health;
                resolutions.Add(current);
            };
            return resolutions;
        }

        private ICharacter PlayerTarget()
        {
            return Find<Vellezo.Rlcs.Combat.UI.Targeting.TargetSelectionGroup>(boot, "CombatTargets").CurrentTarget;
        }

        /// <summary>
        /// The rule of an outcome: the performer's fatigue change, whether the target is wounded (else unhurt), the
        /// stance lost by the target and by the performer, and a check of its own; null where the rule says nothing.
        /// </summary>
        private sealed class Rule
        {
            /// <summary>
            /// Each null field leaves its check out. Wounds true requires the target's health to
            /// drop, and false requires it to be unchanged.
            /// </summary>
            public int? Fatigue;
            public bool? Wounds;
            public float[] TargetLoss, OwnLoss;
            public Action<Resolution> Check;
        }

        /// <summary>
        /// Compared by reference in AssertStanceLoss, so only this array demands exact equality;
        /// Loss(0, 0) would still be checked as a range.
        /// </summary>
        private static readonly float[] Unchanged = { 0f, 0f };

        // A stance loss within [min, max] (less if the stance hit zero).
        private static float[] Loss(float min, float max) => new[] { min, max };

        private static void AssertStanceLoss(float before, float after, float[] loss)
        {
            if (loss == Unchanged)
            {
                Assert.Equal(before, after);
            }
            else if (loss != null)
            {
                // Allows 0.002 either way for float rounding. When the stance ended at or below
                // zero, the lower bound drops to 0 because the loss was cut short. Example: from
                // 0.1, with Loss(0.2, 0.35), the stance ends at 0, and a loss of 0.1 passes within
                // [0, 0.352].
                Assert.InRange(before - after, after <= 0f ? 0f : loss[0] - 0.002f, loss[1] + 0.002f);
            }
        }

        /// <summary>Each resolution against the rule of its outcome; strict, an outcome without a rule fails.</summary>
        private static void AssertRules(IEnumerable<Resolution> resolutions, bool strict, Dictionary<string, Rule> rules)
        {
            // Actions without an outcome line are skipped.
            foreach (Resolution r in resolutions.Where(r => r.Outcome != ""))
            {
                // "Combat.Attack.Success.Log" becomes "Attack.Success". An unmatched raw line is
                // looked up as it is, fails when strict and is ignored otherwise.
                if (!rules.TryGetValue(r.Outcome.Replace("Combat.", "").Replace(".Log", ""), out Rule rule))
                {
                    Assert.False(strict, "Unexpected outcome " + r.Outcome);
                    continue;
                }
                if (rule.Fatigue != null)
                {
                    // The fatigue change must be exact: for example, Respite.Success needs it to
                    // fall by 1.
                    Assert.Equal(rule.Fatigue, r.PerformerFatigueAfter - r.PerformerFatigue);
                }
                if (rule.Wounds != null)
                {
                    // A wound means any drop in health, and its absence means health equal to
                    // before.
                    Assert.True(rule.Wounds.Value ? r.TargetHealthAfter < r.TargetHealth : r.TargetHealthAfter == r.TargetHealth);
                }
                AssertStanceLoss(r.TargetStance, r.TargetStanceAfter, rule.TargetLoss);
                AssertStanceLoss(r.PerformerStance, r.PerformerStanceAfter, rule.OwnLoss);
                rule.Check?.Invoke(r);
            }
        }

        // The key of the outcome a log line tells ("Combat.Attack.Success.Log"): the one whose text, values aside, reads as it.
        private string OutcomeKey(string line)
        {
            string[] kinds = { "Attack", "Feint", "Knockdown", "Recover", "Respite", "Regenerate", "SpearwallPush", "Throw" };
            string[] results = { "Success", "Grazed", "Critical", "Resisted", "Undisturbed", "ShieldBroken", "Failure" };
            // Tries all 56 keys formed from the 8 kinds and 7 results. Each localized text is
            // split at placeholders of the form [{word}], the pieces are escaped, and they are
            // joined with ".*". Example: a text such as "[{name}] is hit for [{damage}] damage."
            // would give ^.* is hit for .* damage\.$ and match any values. SingleOrDefault throws
            // if two keys match; when none matches, the line itself is returned.
            return kinds.SelectMany(k => results.Select(r => "Combat." + k + "." + r + ".Log")).SingleOrDefault(key => Regex.IsMatch(line,
                "^" + string.Join(".*", Regex.Split(Text(key), @"\[\{\w+\}\]").Select(Regex.Escape)) + "$")) ?? line;
        }

        // The kind of action an outcome is of ("Attack" for "Combat.Attack.Success.Log").
        private static string Kind(Resolution r) => (r.Outcome + "..").Split('.')[1];

        /// <summary>
        /// The opening throw is left running here, so its conversation can be checked and is
        /// stopped in the finally block.
        /// </summary>
        [Fact]
        public void LaunchCombatStartsTheCampaignCombatWithItsMusicAndOpeningThrow()
        {
            int started = 0;
            EventHandler onStart = (sender, e) => started++;
            Combat.Started += onStart;
            try
            {
                Launch("LineOfMen", 1, false);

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
                // Combat.Started is used through its type, so the handler is removed even when an
                // assertion fails.
                Combat.Started -= onStart;
                DialogueManager.StopConversation();
            }
        }

        [Fact]
        public void OpeningThrowKillsItsTargetForThePlayerAndWoundsThePhalanx()
        {
            // The throw's conversation is kept, and its Lua functions are called the way the
            // conversation would call them.
            Launch("VsPhalanx", 2, false);
            Assert.Equal("Campaign1/Phalanx/FirstThrow", DialogueManager.lastConversationStarted);
            int mood = Player.Stats.Mood;

            // The conversation's throw: on target, then the kill attempt (3: killed).
            Assert.True(Lua.Run("return FirstThrowOnTarget()").asBool);
            // One javelin is spent by the throw; the player holds 2 before any throw, as other
            // tests show.
            Assert.Equal(1, Player.Inventory.Javelin.Javelins);
            Assert.Equal(3, Lua.Run("return FirstThrowKillAttempt(false)").asInt);
            Assert.Contains(Player.DefeatedEnemies.VanquishedRecords, record => record.NameLocKey == "Character.Phalangite");
            // The kill by throw already gives its mood gain of 2.
            Assert.Equal(mood + 2, Player.Stats.Mood);

            SkipFirstThrow();
            ICharacter phalanx = FighterAt(Enemy);
            Assert.Equal("Character.Phalanx", phalanx.CharName);
            // The phalanx starts wounded but standing: its health is at least 1 and below the
            // maximum.
            Assert.InRange(phalanx.Stats.Health, 1, phalanx.Stats.MaxHealth - 1);
            Assert.Contains(ReadAlerts(), alert => alert.Contains(Text("Stat.Mood") + " +2"));
            Assert.Empty(Host.Errors);
        }

        [Fact]
        public void SidesSpawnThenTheChiefArrivesOnRoundTwoAndOneFallenWarriorIsReplaced()
        {
            Launch("LineOfMen", 4);

            Assert.Same(Player, FighterAt("CombatPlayerPlace"));
            Assert.Equal("Character.Legionary", FighterAt("CombatLeftAllyPlace").CharName);
            ICharacter first = FighterAt(Enemy), second = FighterAt(LeftEnemy);
            Assert.Equal("Character.GallicWarrior", first.CharName);
            Assert.Equal("Character.GallicWarrior", second.CharName);
            Assert.Null(FighterAt(RightEnemy));
            // Handlers are attached after the first two warriors have loaded, so entries only gets
            // later arrivals, each with the round it came in.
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
            // alerts only gets an alert once Fight has continued it, so the rotation end has been
            // acknowledged.
            Assert.True(Fight(() => alerts.Contains(RotationEnd), 20000, CloseIn, Attack, Torso));
            Assert.Equal(2, falls.Count);
            Assert.Contains("Their chief pushes to the front!", alerts);
            Assert.Equal((2, "Character.GallicChief"), entries[0]);
            // Exactly one arrival besides the chief: a warrior two rounds after the first fall,
            // for example in round 5 if the first fell in round 3.
            Assert.Equal((falls[0] + 2, "Character.GallicWarrior"), Assert.Single(entries.Skip(1)));
            Assert.Empty(Host.Errors);
        }

        [Fact]
        public void EachRotationOpensWithThrowOrCloseInAndAThrowSpendsAJavelinOnTheTarget()
        {
            Launch("LineOfMen", 4);
            List<Resolution> actions = RecordActions(Player, PlayerTarget);
            var shieldHeld = new List<bool>();
            // Both handlers add one entry per player action and were attached before any action,
            // so shieldHeld[i] belongs to actions[i]. IndexOf finds the resolution by reference.
            Player.Fighter.EndOfAction += (sender, e) => shieldHeld.Add(PlayerTarget()?.Inventory.Shield.HeldShield != null);

            // Waits only until the choice buttons exist; nothing is clicked, since no label is
            // given.
            Assert.True(Fight(() => Find<Transform>(boot, "CombatChoices").childCount > 0, 60));
            string[] offered = boot.GetComponentsInChildren<ActionButton>().Select(b => b.GetComponentInChildren<Text>().text).ToArray();
            Assert.Equal(new[] { "Throw javelin", CloseIn }, offered);
            Func<Resolution, bool> isThrow = r => r.Outcome.StartsWith("Combat.Throw.");
            // "Throw javelin" comes first in the labels, so every opening that offers it throws,
            // until two throws have been resolved.
            Assert.True(Fight(() => actions.Count(isThrow) == 2, 20000, "Throw javelin", Attack, Torso));
            Assert.Equal(0, Player.Inventory.Javelin.Javelins);
            var hit = new Rule { Fatigue = 2, Wounds = true };
            AssertRules(actions.Where(isThrow), true, new Dictionary<string, Rule>
            {
                ["Throw.Success"] = hit, ["Throw.Critical"] = hit, ["Throw.Grazed"] = hit,
                ["Throw.ShieldBroken"] = new Rule { Fatigue = 2, Wounds = false, Check = r => Assert.False(shieldHeld[actions.IndexOf(r)]) },
                // A missed throw; if an enemy closed in meanwhile, the thrower is caught unprepared.
                ["Throw.Failure"] = new Rule { Fatigue = 2, Wounds = false, Check = r => AssertStanceLoss(r.PerformerStance, r.PerformerStanceAfter,
                    r.PerformerStanceAfter != r.PerformerStance ? Loss(0.1f, 0.2f) : null) }
            });
            Assert.Empty(Host.Errors);
        }

        [Fact]
        public void RoundsRunByInitiativeWithMissedAndExtraActionsOnlyFromRoundTwo()
        {
            Launch("LineOfMen", 11);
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
            // Cleared so that acted only holds melee actions.
            acted.Clear();
            // Waiting for round 5 leaves rounds 1 to 4 fully recorded.
            Assert.True(Fight(() => Round == 5, 9000, Attack, Torso));

            // Round 1: everyone once, by Quickness, then Coordination.
            ICharacter[] first = acted.Where(a => a.Round == 1).Select(a => a.Fighter).ToArray();
            // Only the Quickness values are compared, so fighters tied on Quickness may come in
            // either order; the Distinct check below makes sure each of the four acted once.
            Assert.Equal(fighters.OrderByDescending(f => f.Attributes.Quickness).ThenByDescending(f => f.Attributes.Coordination)
                .Select(f => f.Attributes.Quickness), first.Select(f => f.Attributes.Quickness));
            Assert.Equal(4, first.Distinct().Count());
            Assert.DoesNotContain(missed.Concat(extra), a => a.Round == 1);

            // Rounds 2 to 4: one action each, none for who missed it, a second one for who got an extra.
            Assert.NotEmpty(missed);
            Assert.NotEmpty(extra);
            foreach (int round in new[] { 2, 3, 4 })
            {
                foreach (ICharacter fighter in fighters.Where(f => f.Stats.Health > 0))
                {
                    // Example: a fighter who missed his action once in the round should act 0
                    // times, and one with an extra should act 2 times. Only fighters still alive
                    // at the end are checked.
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
            ICharacter warrior = FighterAt(LeftEnemy);
            var commands = new List<(ICharacter Fighter, string Command)>();
            foreach (ICharacter fighter in new[] { FighterAt("CombatLeftAllyPlace"), FighterAt(Enemy), warrior })
            {
                // Only the ally and the two warriors are hooked, so commands lists AI choices
                // alone.
                fighter.ActionHandler.Command += (sender, e) => commands.Add((fighter, e.ActionCommand.GetType().Name));
            }
            Assert.True(Fight(() => Round == 1, 300, CloseIn));

            // With the stance nearly gone, the warrior's first command after this must be Recover.
            warrior.Stats.Stance = 0.05f;
            Assert.True(Fight(() => commands.Any(c => c.Fighter == warrior), 3000, Attack, Torso));
            Assert.Equal("RecoverActionCommand", commands.First(c => c.Fighter == warrior).Command);

            Assert.True(Fight(() => Round == 4, 6000, Attack, Torso));
            // The commands the AI may issue; player-only ones such as the throw must never appear.
            string[] aiCommands = { "AttackActionCommand", "FeintActionCommand", "KnockdownActionCommand", "RecoverActionCommand",
                "RespiteActionCommand", "NullActionCommand" };
            Assert.All(commands, c => Assert.Contains(c.Command, aiCommands));
            Assert.Contains(commands, c => c.Command == "AttackActionCommand");
            Assert.Empty(Host.Errors);
        }

        [Fact]
        public void MeleeActionsChangeHealthStanceAndFatigueAsTheirRulesSay()
        {
            Launch("LineOfMen", 21);
            List<Resolution> resolutions = RecordActions(Player, PlayerTarget);
            // The plan is followed by the count of actions that had an outcome: after 7 such
            // actions, plan[1] (Catch breath) is next. When the planned choice is not offered, the
            // appended Close in, Attack, Torso take over.
            string[][] plan =
            {
                new[] { Attack, Torso }, new[] { "Catch breath" }, new[] { "Feint", "Full feint" },
                new[] { "Knock down", "Shield bash" }, new[] { "Recover" }, new[] { "Aim at a gap", "Head" }
            };
            string[] kinds = { "Attack", "Feint", "Knockdown", "Recover", "Respite" };
            Assert.True(Fight(() => Player.DefeatedEnemies.LastCombatLength > 0, 30000,
                () => plan[resolutions.Count(r => r.Outcome != "") % plan.Length].Concat(new[] { CloseIn, Attack, Torso }).ToArray()));
            Assert.All(kinds, k => Assert.Contains(resolutions, r => Kind(r) == k));

            Rule hit = new Rule { Fatigue = 2, Wounds = true, OwnLoss = Unchanged };
            // Recovering adds 0.35 to the stance, capped at 1: 0.5 becomes 0.85, and 0.8 becomes
            // 1. Values are compared to 3 decimals.
            Rule recovered = new Rule { Fatigue = 1, Check = r => Assert.Equal(Mathf.Min(1f, r.PerformerStance + 0.35f), r.PerformerStanceAfter, 3) };
            AssertRules(resolutions, true, new Dictionary<string, Rule>
            {
                ["Attack.Success"] = hit, ["Attack.Grazed"] = hit,
                ["Attack.Failure"] = new Rule { Fatigue = 2, Wounds = false, OwnLoss = Loss(0.05f, 0.15f) },
                ["Feint.Success"] = new Rule { Fatigue = 2, TargetLoss = Loss(0.2f, 0.35f) },
                ["Feint.Resisted"] = new Rule { TargetLoss = Loss(0.06f, 0.105f) },
                ["Feint.Failure"] = new Rule { Fatigue = 2, TargetLoss = Unchanged },
                ["Knockdown.Success"] = new Rule { Fatigue = 4, TargetLoss = Loss(0.3f, 0.5f) },
                ["Knockdown.Resisted"] = new Rule { TargetLoss = Loss(0.09f, 0.15f), OwnLoss = Loss(0.05f, 0.1f) },
                ["Knockdown.Failure"] = new Rule { TargetLoss = Unchanged, OwnLoss = Loss(0.1f, 0.2f) },
                ["Recover.Success"] = recovered, ["Recover.Undisturbed"] = recovered,
                ["Recover.Failure"] = new Rule { Fatigue = 1, OwnLoss = Unchanged },
                ["Respite.Success"] = new Rule { Fatigue = -1 },
                ["Respite.Failure"] = new Rule { Fatigue = 0 }
            });
            Assert.Empty(Host.Errors);
        }

        [Fact]
        public void PhalanxActionsWearTheWallWhichPushesBackRegeneratesAndBreaksWhenDefeated()
        {
            Launch("VsPhalanx", 35);
            ICharacter phalanx = FighterAt(Enemy);
            // Leaves the wall 12 points below its maximum, room for the 4 to 8 a regeneration is
            // checked to restore.
            phalanx.Stats.Health = phalanx.Stats.MaxHealth - 12;
            // The wall's actions are recorded against the player as their target.
            List<Resolution> player = RecordActions(Player, PlayerTarget), wall = RecordActions(phalanx, () => Player);
            var commands = new List<string>();
            phalanx.ActionHandler.Command += (sender, e) => commands.Add(e.ActionCommand.GetType().Name);
            string[][] plan =
            {
                new[] { "Strike the wall" }, new[] { "Push the pikes" }, new[] { "Draw the pikes" }
            };
            string[] kinds = { "Attack", "Knockdown", "Feint" };
            // && binds tighter than ||, so the loop ends at round 7 or once every player kind and
            // both wall commands have been seen; the asserts below decide the outcome.
            Fight(() => Round == 7 || kinds.All(k => player.Any(r => Kind(r) == k)) && commands.Contains("PhalanxRegenerateActionCommand")
                && commands.Contains("PhalanxSpearwallPushActionCommand"), 12000,
                () => plan[player.Count(r => r.Outcome != "") % plan.Length].Append(CloseIn).ToArray());
            Assert.All(kinds, k => Assert.Contains(player, r => Kind(r) == k));
            Assert.Contains("PhalanxRegenerateActionCommand", commands);
            Assert.Contains("PhalanxSpearwallPushActionCommand", commands);

            // Against the wall, Knockdown and Feint losses are 0.8 times the melee ones (0.24
            // against 0.3). A failed attack costs 1.5 times as much stance (0.075 against 0.05).
            AssertRules(player, true, new Dictionary<string, Rule>
            {
                ["Attack.Success"] = new Rule { Fatigue = 2, Wounds = true },
                ["Attack.Failure"] = new Rule { Fatigue = 2, Wounds = false, OwnLoss = Loss(0.075f, 0.225f) },
                ["Knockdown.Success"] = new Rule { Fatigue = 4, TargetLoss = Loss(0.24f, 0.4f) },
                ["Knockdown.Resisted"] = new Rule { TargetLoss = Loss(0.072f, 0.12f), OwnLoss = Loss(0.05f, 0.1f) },
                ["Knockdown.Failure"] = new Rule { OwnLoss = Loss(0.1f, 0.2f) },
                ["Feint.Success"] = new Rule { TargetLoss = Loss(0.16f, 0.28f) },
                ["Feint.Resisted"] = new Rule { TargetLoss = Loss(0.048f, 0.084f) },
                ["Feint.Failure"] = new Rule { TargetLoss = Unchanged }
            });
            // Not strict, so the wall's other outcomes are ignored. A resisted push is 0.3 times a
            // successful one, as with the resisted feint and knockdown.
            AssertRules(wall, false, new Dictionary<string, Rule>
            {
                ["Regenerate.Success"] = new Rule { Check = r => Assert.InRange(r.PerformerHealthAfter - r.PerformerHealth, 4, 8) },
                ["SpearwallPush.Success"] = new Rule { TargetLoss = Loss(0.18f, 0.3f) },
                ["SpearwallPush.Resisted"] = new Rule { TargetLoss = Loss(0.054f, 0.09f) },
                ["SpearwallPush.Failure"] = new Rule { TargetLoss = Unchanged }
            });

            // The wall falls: the combat ends at once, the phalanx broken.
            phalanx.Stats.Health = 1;
            Assert.True(Fight(() => Player.DefeatedEnemies.LastCombatLength > 0, 6000, "Strike the wall"));
            Assert.True(Player.DefeatedEnemies.LastPhalanxBroken);
            Assert.True(Fight(() => DialogueManager.isConversationActive, 300));
            // A broken wall leads to the End narration, and a held one to Held.
            Assert.Equal("Campaign1/Phalanx/End", DialogueManager.lastConversationStarted);
            Assert.Empty(Host.Errors);
        }

        [Fact]
        public void KillingAWarriorGivesThePlayerItsGainsAKillRecordAndItsPlunder()
        {
            Launch("LineOfMen", 45);
            ICharacter warrior = FighterAt(Enemy);
            Opinions opinions = Player.PlayerOpinions;
            (int Mood, int Comrades, int Superior, int Commander, int Money) before = (Player.Stats.Mood,
                opinions.Comrades.Score, opinions.Superior.Score, opinions.Commander.Score, Player.Money.Wealth);
            int finished = 0;
            EventHandler onFinish = (sender, e) => finished++;
            Combat.Finished += onFinish;
            try
            {
                warrior.Stats.Health = 1;
                Assert.True(Fight(() => warrior.Stats.Health <= 0, 6000, CloseIn, Attack, Torso));
                int fallen = Round;
                Assert.Equal(new[] { ("Character.GallicWarrior", 1) },
                    Player.DefeatedEnemies.VanquishedRecords.Select(r => (r.NameLocKey, r.Quantity)));
                // The kill scores 10.
                Assert.Equal(10, Player.DefeatedEnemies.Score);
                // The kill raises mood by 2 and the comrades' and superior's opinions by 1, while
                // the commander's is unchanged.
                Assert.Equal((before.Mood + 2, before.Comrades + 1, before.Superior + 1, before.Commander),
                    (Player.Stats.Mood, opinions.Comrades.Score, opinions.Superior.Score, opinions.Commander.Score));

                // The fallen lies two rounds on the field, then leaves the game.
                Assert.True(Fight(() => (UnityEngine.Object)warrior == null, 3000, Attack, Torso));
                Assert.Equal(fallen + 2, Round);

                // At the end of the last rotation the kill is recorded and the plunder (sword and shield, scrapped) is paid;
                // the looting screen then keeps the combat open.
                Assert.True(Fight(() => Player.DefeatedEnemies.LastCombatLength > 0, 30000, CloseIn, Attack, Torso));
                Assert.Equal("The Gallic line falls back. The fight is over.", alerts.Last());
                Assert.True(Player.DefeatedEnemies.LastCombatKillCount >= 1);
                Assert.True(Player.Money.Wealth > before.Money);
                // Sixty frames later, Combat.Finished has still not been raised while the looting
                // screen is open.
                Host.Run(60);
                Assert.Equal(0, finished);
                Assert.Empty(Host.Errors);
            }
            finally
            {
                Combat.Finished -= onFinish;
            }
        }

        [Fact]
        public void AKnockedOutPlayerLosesTheCombatAndDies()
        {
            // The handler on Died is never removed; the counter belongs to this test alone.
            Launch("LineOfMen", 42);
            int died = 0;
            ((PlayerCharacter)Player).Died += (sender, e) => died++;

            Player.Stats.Health = 1;
            Assert.True(Fight(() => Player.DefeatedEnemies.LastCombatLength > 0, 6000, CloseIn, Attack, Torso));
            Assert.True(Player.Stats.Health <= 0);
            Assert.Equal(1, died);
            // After the loss, the combat UI is hidden and no narration follows.
            Assert.False(Find<CombatUI>(boot, "CombatUI").gameObject.activeSelf);
            Assert.False(DialogueManager.isConversationActive);
            Assert.Empty(Host.Errors);
        }

        [Fact]
        public void StayingDefensiveMakesThePlayerLoseMood()
        {
            Launch("LineOfMen", 43);
            int mood = Player.Stats.Mood;

            // The player drags the attitude slider to its most defensive: all defence, no attack, its descriptors say.
            Find<Slider>(boot, "CombatAttitude").value = -0.5f;
            Assert.Equal(-0.5f, Player.Stats.Attitude);
            Assert.Equal("Attack: --", Find<Text>(boot, "CombatAttitudeAttack").text);
            Assert.Equal("Defence: ++", Find<Text>(boot, "CombatAttitudeDefense").text);

            string wimpy = Player.CharName + " hangs back: mood -3.";
            Assert.True(Fight(() => log.Contains(wimpy), 9000, CloseIn, "Catch breath", "Recover", Attack, Torso));
            // Each "hangs back" line costs 3 mood: two lines put the mood 6 below where it
            // started.
            Assert.Equal(mood - 3 * log.Count(m => m == wimpy), Player.Stats.Mood);
            Assert.Empty(Host.Errors);
        }

        [Fact]
        public void TheLineRotatesAfterItsRoundsWithAFreshWornEnemyLine()
        {
            Launch("LineOfMen", 51);
            ICharacter[] firstLine = { FighterAt(Enemy), FighterAt(LeftEnemy) };
            ICharacter ally = FighterAt("CombatLeftAllyPlace");
            int lastRound = 0;
            // Health 15 is meant to leave this warrior badly wounded at the rotation rather than
            // dead.
            firstLine[1].Stats.Health = 15;

            // lastRound keeps the highest round seen on any frame before the rotation ends.
            Assert.True(Fight(() => alerts.Contains(RotationEnd), 20000, () =>
            {
                lastRound = Math.Max(lastRound, Round);
                return new[] { CloseIn, Attack, Torso };
            }));
            Assert.InRange(lastRound, 5, 7);
            Assert.True(Find<CanvasGroup>(boot, "CombatEndNearText").alpha > 0f);

            // The seriously wounded enemy left behind counts, divided, for the player.
            Assert.Equal(new[] { ("Character.GallicWarrior", 1) },
                Player.DefeatedEnemies.WoundedVanquishedRecords.Select(r => (r.NameLocKey, r.Quantity)));
            // The wounded warrior left behind scores 4, against 10 for a kill.
            Assert.Equal(4, Player.DefeatedEnemies.Score);
            int fatigue = Player.Stats.Fatigue;

            // The next rotation: the player falls back and rests, the ally stays, the new line comes worn.
            Assert.True(Fight(() => alerts.Contains(RotationNext) && FighterAt(Enemy) != null, 3000));
            // Falling back rests the player by his whole Endurance, never below 0: fatigue 30 with
            // Endurance 12 leaves 18.
            Assert.Equal(Mathf.Max(0, fatigue - Player.Attributes.Endurance), Player.Stats.Fatigue);
            Assert.Same(ally, FighterAt("CombatLeftAllyPlace"));
            ICharacter[] newLine = { FighterAt(Enemy), FighterAt(LeftEnemy) };
            Assert.All(newLine, enemy => Assert.DoesNotContain(enemy, firstLine));
            // The new line arrives worn: at most 10 health missing and at most 20 fatigue each,
            // and at least one of them actually hurt or tired.
            Assert.All(newLine, enemy => Assert.InRange(enemy.Stats.MaxHealth - enemy.Stats.Health, 0, 10));
            Assert.All(newLine, enemy => Assert.InRange(enemy.Stats.Fatigue, 0, 20));
            Assert.Contains(newLine, enemy => enemy.Stats.Health < enemy.Stats.MaxHealth || enemy.Stats.Fatigue > 0);
            Assert.All(firstLine, enemy => Assert.True((UnityEngine.Object)enemy == null));
            // Close in comes first in the labels, so no javelin was thrown, and the player still
            // has 2.
            Assert.Equal(2, Player.Inventory.Javelin.Javelins);
            Assert.True(Fight(() => boot.GetComponentsInChildren<ActionButton>().Any(b => b.GetComponentInChildren<Text>().text == CloseIn), 300));
            Assert.Empty(Host.Errors);
        }

        [Fact]
        public void ThePhalanxCombatEndsOnItsTimedRoundWithItsOwnNarration()
        {
            Launch("VsPhalanx", 52);

            Assert.True(Fight(() => Player.DefeatedEnemies.LastCombatLength > 0, 30000, CloseIn, "Strike the wall"));
            // Without a break, the phalanx combat ends after 10 to 12 rounds.
            Assert.InRange(Player.DefeatedEnemies.LastCombatLength, 10, 12);
            Assert.False(Player.DefeatedEnemies.LastPhalanxBroken);
            Assert.True(Fight(() => DialogueManager.isConversationActive, 300));
            Assert.Equal("Campaign1/Phalanx/Held", DialogueManager.lastConversationStarted);
            Assert.Empty(Host.Errors);
        }

        [Fact]
        public void ACenturioWhoKeepsFightingAtTheRotationGainsOpinionAndRestsLess()
        {
            // The game is started here so the two promotions are in place before Launch, which
            // then skips NewGame.
            NewGame();
            Player.Rank.Promote();
            Player.Rank.Promote();
            Launch("LineOfMen", 53);
            Opinions opinions = Player.PlayerOpinions;
            (int Comrades, int Commander) before = (opinions.Comrades.Score, opinions.Commander.Score);

            Assert.True(Fight(() => Live<ModalConfirm>() != null, 20000, CloseIn, Attack, Torso));
            Assert.Equal("The line rotates. Fall back with your men?", Find<Text>(Live<ModalConfirm>().gameObject, "Question").text);
            int fatigue = Player.Stats.Fatigue;
            // Declining the question keeps the player at the front.
            Confirm(false);

            // Staying raises the comrades' opinion by 3 and the commander's by 2.
            Assert.Equal((before.Comrades + 3, before.Commander + 2), (opinions.Comrades.Score, opinions.Commander.Score));
            Assert.StartsWith("You keep your men at the front.", Alert);
            Assert.True(Fight(() => alerts.Contains(RotationNext), 3000));
            // Staying rests the player by only a tenth of his Endurance, in integer division:
            // Endurance 12 takes 1 off fatigue.
            Assert.Equal(Mathf.Max(0, fatigue - Player.Attributes.Endurance / 10), Player.Stats.Fatigue);
            Assert.Empty(Host.Errors);
        }
    }
}
