/*
 * Drives the boot object's combat screen the way a player would, using the helpers of
 * CombatGameTest. Each test launches a Campaign1 combat with a fixed seed, advances frames through
 * Host and clicks buttons it finds by name. It then compares the screen's texts, toggles, popups,
 * sounds and log lines with the state of the combat. The log list, filled from the combat message
 * stream since Launch, is what the displayed log and the outcome checks are measured against.
 * Closed screens are checked with Unity's == null, which is true for a destroyed object even
 * though the C# reference is still set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PixelCrushers.DialogueSystem;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.Combat.Fighters.Details;
using Vellezo.Rlcs.Combat.Fighters.Details.UI;
using Vellezo.Rlcs.Combat.Fighters.Details.UI.Reach;
using Vellezo.Rlcs.Combat.Looting.Display;
using Vellezo.Rlcs.Combat.UI;
using Vellezo.Rlcs.Combat.UI.Buttons;
using Vellezo.Rlcs.Combat.UI.Targeting;
using Vellezo.Rlcs.Inventory.UI;
using Xunit;

namespace Rlcs.Tests
{
    /// <summary>
    /// C6, C9, C12-C15: the combat screen of the boot object as the player uses it: choosing actions and targets, the
    /// depiction of outcomes, the loot, the fighter details, the combat log, the tutorial, hints and manual.
    /// </summary>
    public class CombatScreenTests : CombatGameTest
    {
        /// <summary>
        /// Targeting uses one toggle per enemy place: TargetSelectionGroup.CurrentTarget follows
        /// the toggle clicked last, and the blow then lands on that fighter only.
        /// </summary>
        [Fact]
        public void ThePlayerAimsAtTheChosenEnemyWithTheChosenActionAndPart()
        {
            Launch("LineOfMen", 7);
            ICharacter front = FighterAt(Enemy), left = FighterAt(LeftEnemy);
            TargetSelectionGroup targets = Find<TargetSelectionGroup>(boot, "CombatTargets");
            // Close in is one of the rotation's two opening choices, the other being the javelin
            // throw, and only after it does the melee offer Attack.
            Assert.True(Click(AwaitChoice(CloseIn)));

            // The melee turn: the first enemy is the target until the player picks the other one.
            Button attack = AwaitChoice(Attack);
            // Before any click, the front warrior is the default target.
            Assert.Same(front, targets.CurrentTarget);
            // The toggles are named after their placement with "Target" appended.
            Toggle frontTarget = Find<Toggle>(boot, "CombatEnemyPlaceTarget"), leftTarget = Find<Toggle>(boot, "CombatLeftEnemyPlaceTarget");
            Click(leftTarget);
            Assert.Same(left, targets.CurrentTarget);
            // One click back on the first picks it again; a click on the one picked leaves it picked.
            Click(frontTarget);
            Assert.Same(front, targets.CurrentTarget);
            Click(leftTarget);
            // Clicking the toggle that is already chosen must not switch it off, or no enemy would
            // be targeted: isOn stays true and the target does not change.
            Click(leftTarget);
            Assert.True(leftTarget.isOn);
            Assert.Same(left, targets.CurrentTarget);

            // Hovering the attack explains it.
            var hover = attack.GetComponent<Vellezo.Rlcs.Manual.Tooltips.HoverTooltipTrigger>();
            // The tooltip trigger's pointer handlers are called directly rather than through an
            // event system, and the 20 frames give the tooltip time to show before its texts are
            // read.
            hover.OnPointerEnter(new PointerEventData(null));
            Host.Run(20);
            Assert.Equal(("Attack", "A blow at the body part you choose."), (Find<Text>(boot, "CombatTooltipTitle").text, Find<Text>(boot, "CombatTooltipText").text));
            hover.OnPointerExit(new PointerEventData(null));
            // Leaving the button hides the tooltip at once, without running a frame.
            Assert.False(Find<Transform>(boot, "CombatTooltip").gameObject.activeSelf);

            // The attack opens its choice of body parts, each with its chances (the warrior wears no armour to stop a blow).
            Assert.True(Click(attack));
            // Ten frames let the body-part choices appear before their texts are read.
            Host.Run(10);
            // Each part's button holds its texts in order. Index 1 is the hit chance, a percentage
            // with at most one decimal such as "Hit:63.5%". Index 2 is the chance of getting past
            // armour.
            string[] torso = Choice(Torso).GetComponentsInChildren<Text>().Select(t => t.text).ToArray();
            Assert.Matches(@"^Hit:\d+(\.\d)?%$", torso[1]);
            Assert.Equal("Past armor:100%", torso[2]);
            // The damage toggle shows each part's damage multiplier instead of its name, and back.
            Button toggleDamage = boot.GetComponentInChildren<ToggleDamageButton>().GetComponent<Button>(), head = Choice("Head");
            Assert.True(Click(toggleDamage));
            Assert.Equal("<b><color=#FF4C4C>2.0</color></b>", head.GetComponentInChildren<Text>().text);
            Assert.True(Click(toggleDamage));
            Assert.Equal("Head", head.GetComponentInChildren<Text>().text);

            // The cancel goes back, the attack's hotkey opens the choice again.
            Assert.Null(Choice(Attack));
            // Cancel closes the parts, the A hotkey reopens them, and eight frames let them show.
            Assert.True(Click(boot, "CombatDetailedCancel"));
            Host.Run(10);
            Assert.Null(Choice(Torso));
            Press(KeyCode.A);
            Host.Run(8);

            // The blow at the head goes to the chosen warrior: a hit wounds him, a miss costs the player stance.
            (int Front, int Left) health = (front.Stats.Health, left.Stats.Health);
            float stance = Player.Stats.Stance;
            int logged = log.Count;
            Assert.True(Click(Choice("Head")));
            // Waits for two new lines: the announcement, then the outcome line, which decides
            // which of the two effects is checked.
            Assert.True(Host.RunUntil(() => log.Count > logged + 1, 300));
            Assert.Equal(Player.CharName + " attacks.", log[logged]);
            Assert.Equal(health.Front, front.Stats.Health);
            Assert.True(log[logged + 1].StartsWith(Player.CharName + " misses") ? Player.Stats.Stance < stance : left.Stats.Health < health.Left);
            Assert.Empty(Host.Errors);
        }

        [Fact]
        public void AHitIsShownAsMessagesADamagePopupItsSoundAndLogLinesAndAKillAsThePlayersGains()
        {
            // The checks below need this torso blow to hit, and the fixed seed 4 is relied on for
            // that.
            Launch("LineOfMen", 4);
            ICharacter front = FighterAt(Enemy);
            Assert.True(Click(AwaitChoice(CloseIn)));
            Assert.True(Click(AwaitChoice(Attack)));
            Host.Run(10);
            // Health and log length before the blow; the damage is read from the drop in health.
            int health = front.Stats.Health, logged = log.Count;
            Assert.True(Click(Choice(Torso)));
            Assert.True(Host.RunUntil(() => log.Count > logged + 1, 300));

            int damage = health - front.Stats.Health;
            // The damage is at least 1 and at most the health before the blow: for example, 30
            // before and 21 after gives 9.
            Assert.InRange(damage, 1, health);
            // Exactly two new lines, so no other fighter's line came between the announcement and
            // the hit.
            Assert.Equal(new[] { Player.CharName + " attacks.", "Gallic warrior is hit for " + damage + " damage." }, log.Skip(logged));
            Text[] shown = Find<Transform>(boot, "CombatMessages").GetComponentsInChildren<Text>();
            // These are the two newest messages on screen; older ones may still be shown above
            // them.
            Assert.Equal(new[] { "Attack!", "Hit!" }, shown.Skip(shown.Length - 2).Select(t => t.text));
            Assert.Equal("Sounds/Hit", Find<AudioSource>(boot, "Sfx").lastOneShotClip.name);
            GameObject frontUI = Find<FighterPlacement>(boot, Enemy).GetComponentInChildren<FighterUI>().gameObject;
            // The last popup over the front fighter is the damage with a minus sign, and his
            // health label already shows the reduced value.
            Assert.Equal("-" + damage, Find<Transform>(frontUI, "FighterPopups").GetComponentsInChildren<Text>().Last().text);
            Assert.Equal(front.Stats.Health.ToString(), Find<Text>(frontUI, "FighterHealth").text);

            // A killing blow: the player's gains pop up one after the other.
            front.Stats.Health = 1;
            Assert.True(Fight(() => front.Stats.Health <= 0, 3000, Attack, Torso));
            Transform variations = Find<Transform>(boot, "CombatPlayerVariation");
            // Only the first gain shows right after the kill. The other two arrive within 60
            // frames, in the order comrades, centurion, mood.
            Assert.Equal(1, variations.childCount);
            Assert.True(Host.RunUntil(() => variations.childCount == 3, 60));
            Assert.Equal(new[] { "<color=#33CC33>Comrades' opinion +1</color>", "<color=#33CC33>Centurion's opinion +1</color>",
                "<color=#33CC33>Mood +2</color>" }, variations.GetComponentsInChildren<Text>().Select(t => t.text));
            Assert.Empty(Host.Errors);
        }

        [Fact]
        public void TheSpoilsOfAWonCombatCanBeWornOrWieldedAndUndoneBeforeTheEndNarration()
        {
            // With the enemy at 1 health, the first hit wins the skirmish and opens the spoils.
            Launch("Skirmish", 1);
            FighterAt(Enemy).Stats.Health = 1;
            int money = Player.Money.Wealth;
            Vellezo.Rlcs.Equipment.Armors.Armor helmet = Player.Inventory.Helmet.WornItem;
            Vellezo.Rlcs.Equipment.Weapons.IWeapon sword = Player.Inventory.Weapon.HeldWeapon;

            // Live returns the open LootingDisplay, or null while none exists.
            Assert.True(Fight(() => Live<LootingDisplay>() != null, 6000, CloseIn, Attack, Torso));
            GameObject loot = Live<LootingDisplay>().gameObject;
            Assert.Equal("Spoils", Find<Text>(loot, "LootTitle").text);
            // The unsold rest is already paid when the spoils open: 15 denarii more, as the money
            // line says.
            Assert.Equal(money + 15, Player.Money.Wealth);
            Assert.Equal("The rest sells for <color=#FFD933>15</color> denarii.", Find<Text>(loot, "LootMoney").text);
            ItemRow[] rows = loot.GetComponentsInChildren<ItemRow>();
            Assert.Equal(new[] { "Spatha", "Coolus helmet" }, rows.Select(r => r.GetComponentInChildren<Text>().text));
            Button undo = Find<Button>(loot, "LootUndo"), wear = Find<Button>(loot, "LootWear");
            // Undo stays disabled until something from the spoils has been worn.
            Assert.False(undo.interactable);

            // The coolus, compared with the helmet worn, then worn, sends the montefortino to the stash; undone, it goes back.
            Assert.True(Click(rows[1].GetComponent<Button>()));
            Assert.Equal("Coolus helmet", Find<Text>(loot, "LootItemDetailsName").text);
            Assert.True(Click(loot, "LootCompare"));
            Assert.Equal((helmet.DisplayName(), "Coolus helmet"), (Find<Text>(loot, "LootEquippedItemName").text, Find<Text>(loot, "LootComparingName").text));
            // Wearing puts the coolus on, moves the old helmet to the stash, disables Wear and
            // shows the equipped label.
            Assert.True(Click(wear));
            Vellezo.Rlcs.Equipment.Armors.Armor coolus = Player.Inventory.Helmet.WornItem;
            Assert.Equal("coolus", coolus.ItemId);
            Assert.Contains(helmet, Player.Inventory.Helmet.Stash.GetItems());
            Assert.False(wear.interactable);
            Assert.True(Find<Text>(loot, "LootEquipped").gameObject.activeSelf);
            // Undo puts the old helmet back on and leaves the coolus in the stash in its place.
            Assert.True(Click(undo));
            Assert.Same(helmet, Player.Inventory.Helmet.WornItem);
            Assert.Contains(coolus, Player.Inventory.Helmet.Stash.GetItems());
            Assert.DoesNotContain(helmet, Player.Inventory.Helmet.Stash.GetItems());

            // The spatha, wielded, stays in hand; closing the spoils ends the combat with its narration.
            Assert.True(Click(rows[0].GetComponent<Button>()));
            Assert.True(Click(wear));
            Assert.Equal("spatha", Player.Inventory.Weapon.HeldWeapon.ItemId);
            Assert.Contains(sword, Player.Inventory.Weapon.Stash.GetItems());
            Assert.True(Click(loot, "LootClose"));
            // One step lets the closed display be destroyed; loot == null then relies on Unity's
            // equality for destroyed objects.
            Host.Step();
            Assert.True(loot == null);
            Assert.Equal("Campaign1/Skirmish/End", DialogueManager.lastConversationStarted);
            Assert.Empty(Host.Errors);
        }

        [Fact]
        public void AFightersDetailsShowItsTitleAttributesEquipmentEffectsAndReachAgainstItsOpponents()
        {
            Launch("LineOfMen", 3);
            Assert.NotNull(AwaitChoice(CloseIn));
            ICharacter warrior = FighterAt(LeftEnemy);
            Transform icons = Find<Transform>(Find<FighterPlacement>(boot, LeftEnemy).gameObject, "FighterEffects");
            // No effect icon shows until the warrior's fatigue reaches his Endurance. The fatigued
            // icon then appears without a frame being run.
            Assert.Equal(0, icons.childCount);
            warrior.Stats.Fatigue = warrior.Attributes.Endurance;
            Assert.Equal("Icons/EffectFatigued", Assert.Single(icons.GetComponentsInChildren<Image>()).sprite.name);

            // The place's details button opens MainFighterDetails for the fighter standing there.
            Assert.True(Click(boot, "CombatLeftEnemyPlaceDetails"));
            GameObject details = Live<MainFighterDetails>().gameObject;
            Assert.Equal("Gallic warrior", Find<Text>(details, "DetailsName").text);
            Assert.Equal(warrior.Attributes.Strength.ToString(), Find<Text>(details, "Strength").text);
            Assert.Equal(warrior.Stats.Mood, Find<Slider>(details, "DetailsMood").value);
            Assert.Equal(warrior.Inventory.Weapon.HeldWeapon.DisplayName(), Find<Text>(details, "Weapon").text);
            Assert.Equal(warrior.Inventory.Shield.HeldShield.DisplayName(), Find<Text>(details, "Shield").text);
            Assert.Equal(warrior.Inventory.Weapon.HeldWeapon.Reach.ToString(), Find<Text>(details, "OwnReach").text);

            // Its opponents in their places' order, with their reach; the icons explain the comparison.
            OpponentReachRow[] rows = details.GetComponentsInChildren<OpponentReachRow>();
            Assert.Equal(new[] { (Player.CharName, Player.Inventory.Weapon.HeldWeapon.Reach.ToString()),
                ("Legionary", FighterAt("CombatLeftAllyPlace").Inventory.Weapon.HeldWeapon.Reach.ToString()) },
                rows.Select(r => (Find<Text>(r.gameObject, "OpponentName").text, Find<Text>(r.gameObject, "OpponentReach").text)));
            // The player's gladius is shorter than the warrior's sword.
            Assert.True(Click(rows[0].gameObject, "ReachIcon"));
            Assert.Equal("This opponent has the shorter reach.", Alert);
            Click(boot, "AlertContinue");

            // The fatigue it bears, explained on a click.
            Assert.True(Click(Assert.Single(details.GetComponentsInChildren<EffectButton>()).GetComponent<Button>()));
            Assert.Equal("Fatigued: combat scores drop a little.", Alert);
            Assert.True(Click(details, "DetailsClose"));
            // One step lets the closed details be destroyed before the == null check.
            Host.Step();
            Assert.True(details == null);
            Assert.Empty(Host.Errors);
        }

        [Fact]
        public void TheCombatLogShowsTheLinesOfTheRotationOnThePlayersTurn()
        {
            Launch("LineOfMen", 9);
            GameObject utils = Find<Transform>(boot, "CombatUtils").gameObject;
            Assert.True(Click(AwaitChoice(CloseIn)));
            // The utility bar hides once close in is chosen; the Fight calls below wait for it to
            // be active again on the player's turn.
            Assert.False(utils.activeSelf);
            // Opens the log and, after 15 frames of fading in, checks that it is fully opaque,
            // titled and scrolled to value 0.
            Func<GameObject> openLog = () =>
            {
                Assert.True(Click(boot, "CombatLogButton"));
                GameObject display = Live<Vellezo.Rlcs.Common.UI.MessagesLogDisplay>().gameObject;
                Host.Run(15);
                Assert.Equal(1f, display.GetComponent<CanvasGroup>().alpha);
                Assert.Equal("Combat log", Find<Text>(display, "CombatLogTitle").text);
                Assert.Equal(0f, Find<Scrollbar>(display, "CombatLogScrollbar").value);
                return display;
            };
            // The texts of the lines the display shows, in their order.
            Func<GameObject, IEnumerable<string>> lines = display => Find<Transform>(display, "CombatLogLines").GetComponentsInChildren<Text>().Select(t => t.text);

            Assert.True(Fight(() => log.Count > 20 && utils.activeInHierarchy, 6000, Attack, Torso));
            GameObject shown = openLog();
            // In the first rotation, the display shows every line logged since Launch, in the same
            // order.
            Assert.Equal(log, lines(shown));
            Assert.Contains(Player.CharName + " attacks.", lines(shown));
            Assert.True(Click(shown, "CombatLogClose"));
            // After 15 frames of fading out, the display is gone.
            Host.Run(15);
            Assert.True(shown == null);

            // The next rotation starts a new log.
            int rotation = 0;
            Assert.True(Fight(() => (rotation = rotation > 0 ? rotation : Alert == RotationEnd ? log.Count : 0) > 0
                && log.Count - rotation > 20 && utils.activeInHierarchy, 30000, CloseIn, Attack, Torso));
            Assert.Equal(log.Skip(rotation), lines(openLog()));
            Assert.Empty(Host.Errors);
        }

        [Fact]
        public void TheTutorialAndPhalanxHintsShowOnceThenTheClickForDetailsTipAndTheManualExplainsTheActions()
        {
            // Touch support makes the tutorial use its touch texts, which say "tap".
            Input.touchSupported = true;
            Launch("VsPhalanx", 5);
            GameObject tutorial = Find<Transform>(boot, "CombatTutorial").gameObject;
            CanvasGroup tip = Find<CanvasGroup>(boot, "FighterClickTipText");
            Assert.True(Click(AwaitChoice(CloseIn)));
            Assert.False(tutorial.activeSelf);

            // The first prompt to fight, on a touch screen: the hints on the phalanx, and the tutorial in its touch version.
            Assert.True(Fight(() => tutorial.activeSelf, 600));
            string[] hints = { "The phalanx is a wall of pikes: the men behind them are out of reach.",
                "Strike the wall, push its pikes aside or draw them off, until it breaks or the fight ends." };
            Assert.Equal(hints, ReadAlerts());
            Assert.True(Host.RunUntil(() => tutorial.GetComponent<CanvasGroup>().alpha == 1f, 60));
            Text counter = Find<Text>(tutorial, "CombatTutorialCounter");
            Button previous = Find<Button>(tutorial, "CombatTutorialPrev"), next = Find<Button>(tutorial, "CombatTutorialNext");
            Func<string> page = () => Find<Transform>(tutorial, "CombatTutorialPage").GetComponentInChildren<Text>().text;
            Host.Step();
            // The first of two pages. Previous is disabled on the first page, and Next on the
            // last.
            Assert.Equal(("1/2", "Each turn, tap an action: its button shows your chances. An attack asks for a body part.", false),
                (counter.text, page(), previous.interactable));
            Assert.True(Click(next));
            Host.Step();
            Assert.Equal(("2/2", "Mind your stance and fatigue: without stance you are open to blows, fatigue weakens you. Tap a fighter for his details.", false),
                (counter.text, page(), next.interactable));
            Assert.True(Click(tutorial, "CombatTutorialClose"));
            Assert.False(tutorial.activeSelf);
            // After closing, both PlayerPrefs keys read 0; the second launch below shows neither
            // the tutorial nor the hints.
            Assert.Equal((0, 0), (PlayerPrefs.GetInt("combat.tutorial"), PlayerPrefs.GetInt("combat.phalanxhints")));
            // The click tip stays hidden while the tutorial runs.
            Assert.Equal(0f, tip.alpha);

            // The manual, from the combat screen: its index, the attack's section and back.
            Assert.True(Click(boot, "CombatManualButton"));
            GameObject index = Find<Transform>(boot, "CombatHelpIndex").gameObject, attack = Find<Transform>(boot, "CombatHelpAttack").gameObject;
            // One step shows the manual's index.
            Host.Step();
            Assert.True(index.activeInHierarchy);
            // The attack's section replaces the index, and Back swaps them again.
            Assert.True(Click(boot, "CombatHelpAttackButton"));
            Assert.Equal((true, false), (attack.activeInHierarchy, index.activeInHierarchy));
            string entry = Find<Text>(boot, "CombatHelpAttackEntry").text;
            Assert.Contains("Success:</color> the foe is wounded.", entry);
            Assert.Contains("Fatigue:</color> 2", entry);
            Assert.Contains("attack score</color> vs ", entry);
            Assert.True(Click(boot, "CombatHelpAttackBack"));
            Assert.Equal((false, true), (attack.activeInHierarchy, index.activeInHierarchy));
            Assert.True(Click(boot, "CombatHelpClose"));
            Assert.False(index.activeInHierarchy);
            Assert.Empty(Host.Errors);

            // The next time the game runs, no tutorial nor hints: the tip to click a fighter for its details blinks instead.
            UnityEngine.Object.Destroy(boot);
            Host.Step();
            Host.Reset();
            Launch("VsPhalanx", 5);
            tip = Find<CanvasGroup>(boot, "FighterClickTipText");
            // The tip blinks instead of the tutorial: its alpha reaches 1 within 120 frames.
            Assert.True(Host.RunUntil(() => tip.alpha == 1f, 120));
            Assert.True(Click(AwaitChoice(CloseIn)));
            Assert.NotNull(AwaitChoice("Strike the wall"));
            Assert.False(Find<Transform>(boot, "CombatTutorial").gameObject.activeSelf);
            // alerts holds every alert Fight continued in this test, across both runs, and none of
            // them is a phalanx hint.
            Assert.Empty(alerts.Intersect(hints));
            Assert.Empty(Host.Errors);
        }
    }
}
