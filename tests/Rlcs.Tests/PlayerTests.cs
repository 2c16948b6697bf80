/*
 * Tests the player character end to end: the reset that starts a new game, character creation
 * spending points earned by past runs, the character sheet and accomplishments screens, the
 * equipment screen and its battle lock, loading a saved inventory and decorations, promotion and
 * conspiracy, battle score rewards, stress and mood, and training in the lull. Tests change the
 * player through its components or by clicking screens built from prefabs or JSON, and then read
 * the values back. Many of them seed UnityEngine.Random so that rolls come out the same on every
 * run. Expected numbers start from the new player's values, such as strength 55, short sword 40,
 * javelin 35, mood 60 and wealth 50.
 */
using System.Collections.Generic;
using System.Linq;
using PixelCrushers.DialogueSystem;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Vellezo.Rlcs.Battle.Equipment;
using Vellezo.Rlcs.Battle.Score;
using Vellezo.Rlcs.Battle.Score.Goals;
using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.Characters.Checks;
using Vellezo.Rlcs.Characters.Decorations;
using Vellezo.Rlcs.Characters.Skills;
using Vellezo.Rlcs.Characters.Trackers;
using Vellezo.Rlcs.Characters.UI;
using Vellezo.Rlcs.Combat.UI.Messages;
using Vellezo.Rlcs.Equipment.Armors;
using Vellezo.Rlcs.Equipment.Weapons;
using Vellezo.Rlcs.Interface.Localization;
using Vellezo.Rlcs.Inventory;
using Vellezo.Rlcs.Inventory.UI;
using Vellezo.Rlcs.Inventory.UI.Stash;
using Vellezo.Rlcs.Management;
using Vellezo.Rlcs.Management.Persistence.Data;
using Vellezo.Rlcs.Management.Persistence.Data.Items;
using Vellezo.Rlcs.Management.Persistence.Serializers;
using Xunit;

namespace Rlcs.Tests
{
    /// <summary>
    /// P1-P8, L4, L5: the player, its equipment and its progression.
    /// </summary>
    public class PlayerTests : LullGameTest
    {
        [Fact]
        public void NewGameGivesBackTheStartingPlayer()
        {
            StartGame();
            // The boot object's Player child must be the same instance that the Player property
            // returns.
            Assert.Same(Find<PlayerCharacter>(boot, "Player"), Player);
            Assert.Equal(55, Player.Attributes.Strength);
            Assert.Equal(50, Player.Stats.MaxHealth);
            // A first Reset fixes the starting state before its Scrt is recorded; the second Reset
            // must then produce a different Scrt.
            GameManagementLocator.GamePersistence.Reset();
            Assert.Equal("gladius", Player.Inventory.Weapon.HeldWeapon.ItemId);
            string firstScrt = Player.Scrt;

            // A run changes the player in every part.
            Player.Stats.Health -= 20;
            Player.Stats.Mood = 10;
            Player.Attributes.Strength = 70;
            Player.Skills.ShortSword = 60;
            Player.Money.ChangeMoney(300);
            Player.Rank.Promote();
            Player.PlayerOpinions.Comrades.Score = 80;
            // Five workouts in one lull go past the free ones, so stress is above zero before the
            // reset.
            for (int i = 0; i < 5; i++)
            {
                Player.ActivityTracker.MoreExercise(ActivityType.Workout);
            }
            Player.DecorationsCase.AddDecoration(GameManagementLocator.GamePersistence.GetDecoration("armilla"), 1);
            Player.Inventory.WieldWeapon(Player.Inventory.Weapon.Stash.GetItems().First());
            Player.PlayerEnhancement.NaturalSwordsman = true;
            Assert.True(Player.ActivityTracker.CurrentStress > 0);

            // The asserts below list the new-game values that a Reset returns to, so a change to
            // the starting player has to be made here too.
            GameManagementLocator.GamePersistence.Reset();

            Assert.Equal(55, Player.Attributes.Strength);
            Assert.Equal(40, Player.Skills.ShortSword);
            Assert.Equal(Player.Stats.MaxHealth, Player.Stats.Health);
            Assert.Equal(60, Player.Stats.Mood);
            Assert.Equal(-2, Player.PlayerOpinions.Comrades.Score);
            Assert.Equal(50, Player.Money.Wealth);
            Assert.Equal(0, Player.Rank.CurrentRank);
            Assert.Equal(0f, Player.ActivityTracker.CurrentStress);
            Assert.False(Player.DecorationsCase.HasDecorations());
            Assert.Equal("gladius", Player.Inventory.Weapon.HeldWeapon.ItemId);
            // The run had wielded the first stash weapon, so a single stash item with the gladius
            // held shows that the reset also restores which weapon is held and which is stored.
            Assert.Single(Player.Inventory.Weapon.Stash.GetItems());
            Assert.False(Player.PlayerEnhancement.NaturalSwordsman);
            Assert.NotEqual(firstScrt, Player.Scrt);
            Assert.Empty(Host.Errors);
        }

        [Fact]
        public void CharacterCreationSpendsThePointsOfPastRunsOnThePlayer()
        {
            StartGame();
            // Seed 5 fixes the random factor in the points, although the assert accepts the whole
            // possible range.
            Random.InitState(5);
            GameManagementLocator.GamePersistence.Reset();
            // A past run in the Hall of Fame gives the points: its score 100 by 0.5, plus 100 by 0.25 to 0.75.
            Resources.Load<HallOfFameSerializer>("Persistence/HallOfFameSerializer").WriteHallOfFame(new HallOfFameList(
                new List<HallOfFameEntry> { new HallOfFameEntry("Gaius", 1, "past", null, null, null, null,
                    new HallOfFameEntryScoreTable(40, 0, 50, 10), 0) }));
            // The Hall of Fame is written before NewGame loads, so the enhancement screen reads
            // its points from this one entry.
            GameManagementLocator.SceneChanger.LoadScene("NewGame");
            Host.RunUntil(() => SceneManager.GetActiveScene().name == "NewGame", 100);
            GameObject screen = Object.Instantiate(Resources.Load<GameObject>("Characters/Enhancement/EnhancementScreen"));
            // One step lets the screen fill in its texts before Points is read.
            Host.Step();
            Text points = Find<Text>(screen, "Points");
            int total = int.Parse(points.text);
            // The score table sums to 40 + 0 + 50 + 10 = 100. That gives 100 by 0.5 = 50, plus 25
            // to 75, so the total lies between 75 and 125.
            Assert.InRange(total, 75, 125);

            Click(screen, "StrUp");
            Click(screen, "StrUp");
            // Two StrUp clicks show 57, which is 55 plus 2; StrDown then returns it to 56, the
            // strength checked after Done.
            Assert.Equal("57", Find<Text>(screen, "StrValue").text);
            Click(screen, "StrDown");
            Click(Find<Toggle>(screen, "NaturalSwordsmanToggle"));
            Click(screen, "Weapon2Select");
            Click(screen, "Armor1Select");
            // Together, the strength change, the toggle and the two equipment choices are expected
            // to take 2 + 30 + 20 + 10 = 62 points.
            Assert.Equal(total - 2 - 30 - 20 - 10, int.Parse(points.text));
            // The money takes what is left (a point a denarius for the first 20); past the points left nothing more is taken.
            int denarii = 0;
            // The loop stops after 100 clicks or once DenariiUp is no longer interactable. Each
            // click counted in denarii adds one to the final wealth.
            for (; denarii < 100 && Find<Button>(screen, "DenariiUp").interactable; denarii++)
            {
                Click(screen, "DenariiUp");
            }
            int left = int.Parse(points.text);
            // The points left are below the cost of the next denarius, which is why the button
            // stopped.
            Assert.True(left < int.Parse(Find<Text>(screen, "DenariiCost").text));
            // None of these three clicks can be paid for: the points stay the same and
            // ShieldMaster stays off.
            Click(screen, "DenariiUp");
            Click(screen, "Weapon3Select");
            Click(Find<Toggle>(screen, "ShieldMasterToggle"));
            Assert.Equal(left.ToString(), points.text);
            Assert.False(Find<Toggle>(screen, "ShieldMasterToggle").isOn);

            Click(screen, "Done");
            Host.RunUntil(() => SceneManager.GetActiveScene().name == "Interlude", 100);

            // Creation sets both the current and the starting strength to 56, whereas a workout
            // raises only the current value, as the workout test shows.
            Assert.Equal(56, Player.Attributes.Strength);
            Assert.Equal(56, Player.ExercisableAttributesStartingValues.Strength);
            Assert.Equal(50, Player.Skills.ShortSword);
            Assert.True(Player.PlayerEnhancement.NaturalSwordsman);
            Assert.False(Player.PlayerEnhancement.ShieldMaster);
            Assert.True(Player.PlayerEnhancement.HasSpentPoints);
            // Wealth is the starting 50 plus one for each DenariiUp click counted in the loop.
            Assert.Equal(50 + denarii, Player.Money.Wealth);
            Assert.Equal(8, Player.Inventory.Weapon.HeldWeapon.MaterialQuality);
            Assert.Single(Player.Inventory.Weapon.Stash.GetItems());
            Assert.Equal(7, Player.Inventory.Armor.WornItem.MaterialQuality);
            Assert.Empty(Player.Inventory.Armor.Stash.GetItems());
            Assert.Empty(Host.Errors);
        }

        /// <summary>
        /// Two button components on one object, each wired to its own child button and to the
        /// screen prefab that button opens.
        /// </summary>
        private const string SheetButtons = @"{ ""name"": ""Buttons"", ""components"": [
            { ""type"": ""Vellezo.Rlcs.Characters.UI.ButtonToCharacterScreen"",
              ""fields"": { ""charScreenPrefab"": ""Characters/UI/PlayerCharacterScreen"", ""btnToEquipment"": ""ToSheet"" } },
            { ""type"": ""Vellezo.Rlcs.Characters.UI.ButtonToAccomplishments"",
              ""fields"": { ""accomplishmentsScreenPrefab"": ""Characters/UI/AccomplishmentsScreen"", ""btnToAccomplishments"": ""ToAccomplishments"" } } ],
          ""children"": [ { ""name"": ""ToSheet"", ""components"": [ { ""type"": ""UnityEngine.UI.Button"" } ] },
            { ""name"": ""ToAccomplishments"", ""components"": [ { ""type"": ""UnityEngine.UI.Button"" } ] } ] }";

        [Fact]
        public void CharacterSheetShowsValuesWageAndDecorations()
        {
            NewGame();
            Player.DecorationsCase.AddDecoration(GameManagementLocator.GamePersistence.GetDecoration("armilla"), 2);
            Player.DecorationsCase.AddDecoration(GameManagementLocator.GamePersistence.GetDecoration("torques"), 1);
            GameObject buttons = Host.CreateObject(SheetButtons);

            Click(buttons, "ToSheet");
            Host.Step();
            GameObject sheet = Live<PlayerCharacterScreen>().gameObject;
            Assert.Equal("Marcus", Find<Text>(sheet, "PlayerName").text);
            Assert.Equal("55", Find<Text>(sheet, "Strength").text);
            Text awareness = Find<Text>(sheet, "Awareness");
            Assert.Equal(Player.Attributes.Awareness.ToString(), awareness.text);
            // With the starting gear, awareness is below its plain value, and the sheet must show
            // it in red.
            Assert.True(Player.Attributes.Awareness < Player.Attributes.AwarenessPlain);
            Assert.Equal(new Color(0.8f, 0.1f, 0.1f, 1f), awareness.color);
            Assert.Equal("40", Find<Text>(sheet, "ShortSword").text);
            Assert.Equal(Player.Skills.LongSword.ToString(), Find<Text>(sheet, "LongSword").text);
            Assert.Equal("Miles", Find<Text>(sheet, "RankName").text);
            // A 120 wage less 40 fixed costs gives the net income of 80.
            Assert.Equal("120", Find<Text>(sheet, "YearlyWage").text);
            Assert.Equal("-40", Find<Text>(sheet, "FixedCosts").text);
            Assert.Equal("80", Find<Text>(sheet, "NetIncome").text);
            Assert.Equal(Player.Rank.Acies, Find<Text>(sheet, "AciesName").text);
            Assert.True(Click(sheet, "Close"));
            Host.Step();
            Assert.True(sheet == null);

            Click(buttons, "ToAccomplishments");
            Host.Step();
            GameObject accomplishments = Live<AccomplishmentsScreen>().gameObject;
            DecorationListItem[] rows = accomplishments.GetComponentsInChildren<DecorationListItem>();
            // Rows are expected with torques first, although the armilla was added first, and each
            // row shows its own quantity.
            Assert.Equal(new[] { "Torques", "Armilla" }, rows.Select(r => Find<Text>(r.gameObject, "Title").text));
            Assert.Equal(new[] { "1", "2" }, rows.Select(r => Find<Text>(r.gameObject, "Quantity").text));
            Assert.DoesNotContain(accomplishments.GetComponentsInChildren<Text>(true), t => t.name == "NoDecorations");
            Assert.True(Click(accomplishments, "Close"));
            Host.Step();
            Assert.True(accomplishments == null);
            Assert.Empty(Host.Errors);
        }

        private const string EquipmentButtons = @"{ ""name"": ""Equipment"", ""components"": [
            { ""type"": ""Vellezo.Rlcs.Inventory.UI.ButtonToEquipment"",
              ""fields"": { ""eqScreenPrefab"": ""Inventory/UI/EquipmentScreen"", ""btnToEquipment"": ""ToEquipment"" } } ],
          ""children"": [ { ""name"": ""ToEquipment"", ""components"": [ { ""type"": ""UnityEngine.UI.Button"" } ] } ] }";

        /// <summary>
        /// The battle variant adds a LockEquipmentController that points at the root's
        /// ButtonToEquipment and shows the Lock image.
        /// </summary>
        private const string BattleEquipmentButtons = @"{ ""name"": ""Equipment"", ""components"": [
            { ""type"": ""Vellezo.Rlcs.Inventory.UI.ButtonToEquipment"",
              ""fields"": { ""eqScreenPrefab"": ""Inventory/UI/EquipmentScreen"", ""btnToEquipment"": ""ToEquipment"" } },
            { ""type"": ""Vellezo.Rlcs.Inventory.UI.LockEquipmentController"", ""fields"": { ""btnToEquipment"": ""Equipment"", ""lockImage"": ""Lock"" } } ],
          ""children"": [ { ""name"": ""ToEquipment"", ""components"": [ { ""type"": ""UnityEngine.UI.Button"" } ] },
            { ""name"": ""Lock"", ""components"": [ { ""type"": ""UnityEngine.UI.Image"" } ] } ] }";

        [Fact]
        public void EquipmentScreenSwapsGearFromTheStashUnlessLockedInBattle()
        {
            NewGame();
            GameObject buttons = Host.CreateObject(EquipmentButtons);

            Click(buttons, "ToEquipment");
            Host.Step();
            GameObject screen = Live<EquipmentScreen>().gameObject;
            Assert.Equal("icon_montefortino", Find<Image>(screen, "HelmetPictureImage").sprite.name);
            Assert.Equal("2", Find<Text>(screen, "JavelinCount").text);
            Text[] cover = Find<RectTransform>(screen, "CoverValues").GetComponentsInChildren<Text>();
            // There is one cover text per body part; the first one is the value that changes with
            // the helmet.
            Assert.Equal(Player.Body.Parts.Count(), cover.Length);
            string headCover = cover[0].text;
            string meleeDamage = Find<Text>(screen, "MeleeDamage").text;
            Assert.NotEqual("", Find<Text>(screen, "MeleeSecondActChance").text);

            // The helmet's stash: the coolus replaces the montefortino, which goes to the stash; then it comes off.
            RightClick(Find<Button>(screen, "Helmet"));
            // Right-clicking a slot opens that slot's stash inside the equipment screen.
            GameObject stash = Find<StashDisplay>(screen, "Stash").gameObject;
            Assert.True(stash.activeSelf);
            // The first ItemRow is the coolus, which must be selected before Equip acts on it.
            Click(stash.GetComponentInChildren<ItemRow>().GetComponent<Button>());
            Click(stash, "Equip");
            Host.Step();
            Assert.Equal("coolus", Player.Inventory.Helmet.WornItem.ItemId);
            Assert.Equal("montefortino", Player.Inventory.Helmet.Stash.GetItems().Single().ItemId);
            Assert.Equal("icon_coolus", Find<Image>(screen, "HelmetPictureImage").sprite.name);
            Assert.NotEqual(headCover, Find<RectTransform>(screen, "CoverValues").GetComponentsInChildren<Text>()[0].text);
            Click(stash, "Unequip");
            Host.Step();
            // Unequip leaves the slot empty and puts the coolus back, so the stash holds both
            // helmets. With no helmet, awareness returns to its plain value and the first cover
            // reads 0.
            Assert.Null(Player.Inventory.Helmet.WornItem);
            Assert.Equal(2, Player.Inventory.Helmet.Stash.GetItems().Count());
            Assert.Equal("0", Find<RectTransform>(screen, "CoverValues").GetComponentsInChildren<Text>()[0].text);
            Assert.Equal(Player.Attributes.AwarenessPlain, Player.Attributes.Awareness);
            Click(stash, "CloseStash");
            Assert.False(stash.activeSelf);

            // The weapon's stash: the spatha is wielded, the damage summary follows.
            RightClick(Find<Button>(screen, "Weapon"));
            // One step fills the stash with the stored weapons before the first row is picked.
            Host.Step();
            Click(stash.GetComponentInChildren<ItemRow>().GetComponent<Button>());
            Click(stash, "Equip");
            Host.Step();
            Assert.Equal("spatha", Player.Inventory.Weapon.HeldWeapon.ItemId);
            Assert.NotEqual(meleeDamage, Find<Text>(screen, "MeleeDamage").text);
            Click(screen, "Close");
            Host.Step();
            Assert.Null(Live<EquipmentScreen>());

            // In the battle phase, a phase not in the white list locks the equipment: a slot only tells so.
            GameObject battleButtons = Host.CreateObject(BattleEquipmentButtons);
            // BattlePhase is set in the Dialogue System's Lua before InitEqLockChooser, which
            // decides the lock on that call. Phase 2 is not in the list {1}, so the Lock image
            // shows.
            DialogueLua.SetVariable("BattlePhase", 2);
            battleButtons.GetComponent<LockEquipmentController>().InitEqLockChooser(new BattlePhaseEqLockChooser(new List<int> { 1 }));
            Assert.True(Find<Image>(battleButtons, "Lock").gameObject.activeSelf);
            Click(battleButtons, "ToEquipment");
            Host.Step();
            screen = Live<EquipmentScreen>().gameObject;
            RightClick(Find<Button>(screen, "Weapon"));
            // While locked, a right-click opens no stash and only raises the alert.
            Assert.False(Find<StashDisplay>(screen, "Stash").gameObject.activeSelf);
            Assert.Equal("Locked during battle.", Alert);
            Click(screen, "Close");
            DialogueLua.SetVariable("BattlePhase", 1);
            // After BattlePhase is set to 1, the chooser is initialized again, which clears both
            // the Lock image and the LockEquipment flag.
            battleButtons.GetComponent<LockEquipmentController>().InitEqLockChooser(new BattlePhaseEqLockChooser(new List<int> { 1 }));
            Assert.False(Find<Image>(battleButtons, "Lock").gameObject.activeSelf);
            Assert.False(battleButtons.GetComponent<ButtonToEquipment>().LockEquipment);
            Assert.Empty(Host.Errors);
        }

        [Fact]
        public void ContinuedGameGetsItsItemsAndDecorationsBackFromTheBundles()
        {
            StartGame();
            GameManager loader = boot.GetComponent<GameManager>();
            // All saved weapons share this quality; its first value, 7, is the crafting quality
            // read back from the held hasta.
            PlainWeaponQuality fine = new PlainWeaponQuality(7, 6);
            var saved = new SavedInventory
            {
                Helmet = new SavedArmor("coolus", 8, new PlainArmorCover(70, 10, 0, 0, 0, 0), new PlainArmorPenalty(2, 1)),
                Armor = new SavedArmor("lorica_hamata", 5, null, null),
                Weapon = new SavedWeapon("hasta", fine),
                Shield = new SavedShield("parma"),
                JavelinType = new SavedWeapon("verutum", fine),
                JavelinQty = 3,
                StashHelmets = new List<SavedArmor> { new SavedArmor("montefortino", 4, null, null) },
                StashArmors = new List<SavedArmor>(),
                StashLeggings = new List<SavedArmor> { new SavedArmor("ocrea", 5, null, null) },
                StashWeapons = new List<SavedWeapon> { new SavedWeapon("gladius", fine), new SavedWeapon("spatha", fine) }
            };

            // The inventory and the decorations go through the boot's GameManager, one call each.
            loader.LoadInventoryData(saved);
            loader.LoadDecorationData(new SavedDecorationsCase(new List<SavedDecoration> {
                new SavedDecoration("phalerae", 2), new SavedDecoration("corona_civica", 1), new SavedDecoration("lost", 1) }));

            CharInventory inventory = Player.Inventory;
            Assert.Equal("coolus", inventory.Helmet.WornItem.ItemId);
            Assert.Equal(8, inventory.Helmet.WornItem.MaterialQuality);
            Assert.Equal(70, inventory.Helmet.WornItem.HeadCover);
            // The lowered awareness is expected to equal the first value, 2, of the saved helmet's
            // penalty.
            Assert.Equal(Player.Attributes.AwarenessPlain - 2, Player.Attributes.Awareness);
            Assert.Equal("lorica_hamata", inventory.Armor.WornItem.ItemId);
            // No worn leggings were saved, so the slot stays empty and the ocrea is found only in
            // the stash.
            Assert.Null(inventory.Leggings.WornItem);
            Assert.Equal("ocrea", inventory.Leggings.Stash.GetItems().Single().ItemId);
            Assert.Equal("hasta", inventory.Weapon.HeldWeapon.ItemId);
            Assert.Equal(WeaponSkillType.Polearm, inventory.Weapon.HeldWeapon.SkillType);
            Assert.Equal(7, inventory.Weapon.HeldWeapon.CraftingQuality);
            // Stash weapons are expected back in the reverse of their saved order.
            Assert.Equal(new[] { "spatha", "gladius" }, inventory.Weapon.Stash.GetItems().Select(w => w.ItemId));
            Assert.Equal("parma", inventory.Shield.HeldShield.ItemId);
            Assert.Equal("verutum", inventory.Javelin.CarriedJavelin.ItemId);
            Assert.Equal(3, inventory.Javelin.Javelins);
            Assert.Equal(2, Player.DecorationsCase.DecorationQuantity("phalerae"));
            Assert.Equal(1, Player.DecorationsCase.DecorationQuantity("corona_civica"));
            // Two phalerae at 30 each and one corona civica at 60 give 120.
            Assert.Equal(2 * 30 + 60, Player.DecorationsCase.GetTotalDecorationsScore());
            // "lost" names no known decoration; loading it must add nothing and leave Host.Errors
            // empty.
            Assert.Null(GameManagementLocator.GamePersistence.GetDecoration("lost"));
            Assert.Empty(Host.Errors);
        }

        /// <summary>
        /// The factory loads the promotion settings, the tribunes' opinion recalculator and the
        /// conspiracy settings, and the end processor finds the factory on the root object.
        /// </summary>
        private const string PromotionInterlude = @"{ ""name"": ""Interlude"", ""components"": [
            { ""type"": ""Vellezo.Rlcs.Characters.Ranks.Promotion.PromotionRegulatorFactory"", ""fields"": {
                ""settings"": ""Characters/Promotion/PromotionSettings"", ""opinionRecalculators"": [ ""Characters/Promotion/TribunesOpinion"" ],
                ""conspiracySettings"": ""Characters/Promotion/ConspiracySettings"" } },
            { ""type"": ""Vellezo.Rlcs.Management.PromotionInterludeEndProcessor"", ""fields"": { ""promotionRegulatorFactory"": ""Interlude"" } } ] }";

        [Fact]
        public void PromotionNeedsTheOpinionsAndAPostElseAConspiracyMayWinItOrCostTheLife()
        {
            NewGame();
            var processor = Host.CreateObject(PromotionInterlude).GetComponent<PromotionInterludeEndProcessor>();
            int finished = 0;
            // Comrades and superior scores of 15 are enough for the first promotion.
            Player.PlayerOpinions.Comrades.Score = 15;
            Player.PlayerOpinions.Superior.Score = 15;

            // Process shows the promotion alert and runs the callback only after AlertContinue, so
            // finished goes from 0 to 1.
            processor.Process(() => finished++);

            Assert.Equal(1, Player.Rank.CurrentRank);
            Assert.Equal("You are promoted: you are now Optio.", Alert);
            Assert.Equal(0, finished);
            Click(boot, "AlertContinue");
            Assert.Equal(1, finished);
            // The centurion's post asks for more than the optio has.
            processor.Process(() => finished++);
            // When no promotion is due, the callback runs at once and no alert is shown.
            Assert.Equal(2, finished);
            Assert.Equal(1, Player.Rank.CurrentRank);

            // Without a vacancy, only a conspiracy promotes, and it may cost the life.
            finished = 0;
            Player.PlayerOpinions.Comrades.Score = 40;
            Player.PlayerOpinions.Superior.Score = 30;
            Player.PlayerOpinions.Commander.Score = 10;

            // A virtuous player only hears that there is no post (the 30% vacancy roll fails).
            Random.InitState(2);
            processor.Process(() => finished++);
            Assert.Equal("You have earned a promotion, but no post is free.", Alert);
            Click(boot, "AlertContinue");
            Assert.Equal(1, finished);

            // A wicked and clever one is offered a conspiracy, and takes the post: the tribunes now judge him.
            Player.Stats.Virtue = -50;
            Player.Attributes.Intellect = 100;
            Player.Stats.Mood = 100;
            Random.InitState(2);
            processor.Process(() => finished++);
            // One step lets the conspiracy confirm appear before Confirm(true) accepts it.
            Host.Step();
            Confirm(true);
            Assert.Equal("The plot works: a post falls free.", Alert);
            Click(boot, "AlertContinue");
            Assert.Equal(2, Player.Rank.CurrentRank);
            Assert.Equal("Opinion.Tribunes", Player.PlayerOpinions.Superior.NameLocalizationKey);
            // With integer division, 30 - 10 = 20, (40 - 20) / 2 = 10 and 10 / 2 = 5, giving 35;
            // the operands are the superior, comrades and commander scores set above.
            Assert.Equal(30 - 10 + (40 - 20) / 2 + 10 / 2, Player.PlayerOpinions.Superior.Score);
            // A second alert follows the new post, and the callback runs only after it is
            // dismissed.
            Click(boot, "AlertContinue");
            Assert.Equal(2, finished);

            // A dull and gloomy one is exposed and executed.
            Player.Rank.OverrideRank(1);
            Player.Attributes.Intellect = 1;
            Player.Stats.Mood = 0;
            Random.InitState(2);
            processor.Process(() => finished++);
            Host.Step();
            Confirm(true);
            Assert.Equal("The plot is uncovered, and you with it.", Alert);
            // RunUntil keeps trying the continue click until it succeeds, for at most 60 frames.
            Assert.True(Host.RunUntil(() => Click(boot, "AlertContinue"), 60));
            Assert.Equal(0, Player.Stats.Health);
            // The death writes one Hall of Fame entry, holding the rank from before the plot.
            HallOfFameEntry entry = HallEntries().Single();
            Assert.Equal("Conspiracy.Executed", entry.GameOverDescription);
            Assert.Equal(1, entry.Rank);
            // finished stays at 2 because the execution ends the game without calling the
            // callback.
            Assert.Equal(2, finished);
            Assert.Empty(Host.Errors);
        }

        /// <summary>
        /// A ScoreMeter with the texts for basic and bonus skill increases, the skill message asset
        /// and the armilla concession asset.
        /// </summary>
        private const string BattleScore = @"{ ""name"": ""Score"", ""components"": [ { ""type"": ""Vellezo.Rlcs.Battle.Score.ScoreMeter"", ""fields"": {
            ""basicSkillIncreaseText"": ""Battle.SkillIncrease"", ""bonusSkillIncreaseText"": ""Battle.SkillBonus"",
            ""skillIncreaseMessage"": ""Characters/Training/SkillIncreaseMessage"", ""armillaConcession"": ""Characters/Decorations/ArmillaConcession"" } } ] }";

        [Fact]
        public void BattleCreditsEarnTheDecorationFitForTheRank()
        {
            NewGame();
            var goals = new[] { Resources.Load<DecorationGoal>("Battle/Score/ArmillaGoal"), Resources.Load<DecorationGoal>("Battle/Score/PhaleraeGoal") };
            // The feedback opens a DecorationAwardedDisplay taken from the prefab.
            var feedback = new SimilAlertDecorationFeedback(
                Resources.Load<GameObject>("Characters/UI/DecorationAwarded").GetComponent<DecorationAwardedDisplay>());

            // A miles earns 60 credits: the basic and the bonus skill increase, then the phalerae.
            GameObject battle = Host.CreateObject(BattleScore);
            ScoreMeter meter = battle.GetComponent<ScoreMeter>();
            meter.InitScoreMeter(1, Resources.Load<SkillBonusGoal>("Battle/Score/SkillBonusGoal"), goals);
            int fulfilled = 0;
            meter.Fullfilled += (sender, e) => fulfilled++;
            // 60 credits lead ProcessAfterBattle through two alerts and the skill gains, and then
            // to the decoration display.
            meter.AddScore(60, false);
            meter.ProcessAfterBattle(Player, feedback, boot.GetComponent<DsLocalizer>());
            Assert.StartsWith("The battle has taught you:", Alert);
            Click(boot, "AlertContinue");
            Assert.StartsWith("Your deeds earn you more:", Alert);
            Click(boot, "AlertContinue");
            // Each skill is expected to rise by 1 and then by 2: short sword 40 to 43 and javelin
            // 35 to 38.
            Assert.Equal(40 + 1 + 2, Player.Skills.ShortSword);
            Assert.Equal(35 + 1 + 2, Player.Skills.Javelin);
            GameObject display = Live<DecorationAwardedDisplay>().gameObject;
            Assert.Equal("Phalerae", Find<Text>(display, "Title").text);
            Assert.Equal("For distinguished service in battle.", Find<Text>(display, "Intro").text);
            Assert.Equal("1", Find<Text>(display, "Quantity").text);
            // Fullfilled is raised only when the decoration display is closed.
            Assert.Equal(0, fulfilled);
            Click(display, "Close");
            Assert.Equal(1, fulfilled);
            Assert.Equal(1, Player.DecorationsCase.DecorationQuantity("phalerae"));
            // The first meter is destroyed and a frame is run before the second meter is created.
            Object.Destroy(battle);
            Host.Step();

            // A centurion earning an armilla's credits gets the torques, the armilla of his rank.
            Player.Rank.OverrideRank(2);
            meter = Host.CreateObject(BattleScore).GetComponent<ScoreMeter>();
            meter.InitScoreMeter(0, Resources.Load<SkillBonusGoal>("Battle/Score/SkillBonusGoal"), goals);
            meter.AddScore(30, false);
            meter.ProcessAfterBattle(Player, feedback, boot.GetComponent<DsLocalizer>());
            // Short sword stays at 43, so these 30 credits give no skill increase in this setup.
            Assert.Equal(43, Player.Skills.ShortSword);
            display = Live<DecorationAwardedDisplay>().gameObject;
            Assert.Equal("Torques", Find<Text>(display, "Title").text);
            Click(display, "Close");
            Assert.Equal(1, Player.DecorationsCase.DecorationQuantity("torques"));
            Assert.Equal(0, Player.DecorationsCase.DecorationQuantity("armilla"));
            Assert.Empty(Host.Errors);
        }

        [Fact]
        public void StatusShowsMoodOpinionsAndTheStressThatOvertrainingCosts()
        {
            NewGame();
            GameObject panel = Object.Instantiate(Resources.Load<GameObject>("Characters/UI/StatusPanel"));
            // One step lets the instantiated panel fill its sliders and texts.
            Host.Step();
            Assert.Equal(60f, Find<Slider>(panel, "Mood").value);
            Assert.Equal("Fine", Find<Text>(panel, "MoodText").text);
            Assert.Equal(-2f, Find<Slider>(panel, "Comrades").value);
            Assert.Equal("Centurion's opinion", Find<Text>(panel, "SuperiorName").text);
            Player.PlayerOpinions.Superior.Score += 12;
            // The superior slider reflects the score change without another frame.
            Assert.Equal(12f, Find<Slider>(panel, "Superior").value);
            GameObject stress = Find<Slider>(panel, "Stress").gameObject;
            // The stress slider stays hidden while stress is zero.
            Assert.False(stress.activeSelf);
            var checker = Resources.Load<NonCombatChecker>("Characters/Checks/NonCombatChecker");
            // A check of 50 against 50 at mood 60 is expected to succeed half the time, to three
            // decimals.
            Assert.Equal(0.5f, checker.CheckProbability(50, 50, Player.Stats), 3);

            // Three workouts a lull come free; the next ones build stress, and stress at risk costs mood.
            for (int i = 0; i < 5; i++)
            {
                Player.ActivityTracker.MoreExercise(ActivityType.Workout);
            }
            // Five workouts, two beyond the three free ones, bring stress to 30, show the slider,
            // turn the fill yellow and take mood from 60 to 58.
            Assert.True(stress.activeSelf);
            Assert.Equal(30f, stress.GetComponent<Slider>().value);
            Assert.Equal(new Color(0.9f, 0.8f, 0.2f, 1f), Find<Image>(panel, "StressFill").color);
            Assert.Equal(58, Player.Stats.Mood);
            // One step lets the MoodLoss popup show the -2.
            Host.Step();
            Assert.Contains("Mood -2", Find<PlayerVariationPopup>(panel, "MoodLoss").GetComponentInChildren<Text>().text);
            Click(panel, "StressHelp");
            Assert.Equal("Stress builds up when you exercise too much in one lull.", Alert);

            // Another activity relieves the stress; a gloomy player sees it and fails more checks.
            Player.ActivityTracker.NoExcerciseActivity(ActivityType.NonExercise);
            // One activity without exercise takes stress from 30 to 20 and turns the fill grey.
            Assert.Equal(20f, stress.GetComponent<Slider>().value);
            Assert.Equal(new Color(0.5f, 0.5f, 0.5f, 1f), Find<Image>(panel, "StressFill").color);
            Player.Stats.Mood = 10;
            // The panel is switched off and on so that the mood text is refreshed: Desperate at
            // mood 10, where the same check falls to 0.35.
            panel.SetActive(false);
            panel.SetActive(true);
            Assert.Equal("Desperate", Find<Text>(panel, "MoodText").text);
            Assert.Equal(0.35f, checker.CheckProbability(50, 50, Player.Stats), 3);

            // Alternating exercises builds stress up to the most and no further: one rest takes it back below.
            for (int i = 0; i < 20; i++)
            {
                Player.ActivityTracker.MoreExercise(i % 2 == 0 ? ActivityType.MeleeTraining : ActivityType.Workout);
            }
            Player.ActivityTracker.NoExcerciseActivity(ActivityType.NonExercise);
            // If this rest takes off the same 10 as the earlier one, the expected 90 means the 20
            // exercises stopped at a cap of 100.
            Assert.Equal(90f, stress.GetComponent<Slider>().value);
            Assert.Empty(Host.Errors);
        }

        [Fact]
        public void WorkoutMayRaiseStrengthAndConstitutionAndSpendsATurn()
        {
            OpenLull(3);
            Open("Workout");
            Button workout = Find<Button>(lull, "Workout");
            // TotalTurns is read before any action, and each workout must spend exactly one turn.
            int total = TurnState.TotalTurns;
            // Seed 3 makes the first workout raise strength only.
            Random.InitState(3);

            Click(workout);
            // The alert is split on NewLine: two fixed lines, then the line naming the rise and
            // the line giving the odds.
            string[] lines = Alert.Split(System.Environment.NewLine);
            Assert.Equal(new[] { "You work out in the camp.", "It pays off." }, lines.Take(2));
            Assert.Equal(55 + 1, Player.Attributes.Strength);
            Assert.Equal(50, Player.Attributes.Constitution);
            // Training leaves the exercisable starting value as it was.
            Assert.Equal(55, Player.ExercisableAttributesStartingValues.Strength);
            Assert.Contains("Strength rises by 1.", lines[2]);
            Assert.Contains("Your odds of progress were high.", lines[3]);
            Assert.Equal(total - 1, TurnState.RemainingTurns);
            Continue();

            // More workouts use the lull's time: the button then refuses.
            for (int left = total - 1; left > 0; left--)
            {
                // The loop runs total - 1 times, using up the turns that remain.
                Click(workout);
                Continue();
            }
            Assert.Equal(0, TurnState.RemainingTurns);
            Assert.False(workout.interactable);
            int strength = Player.Attributes.Strength;
            // Clicking the button once it is no longer interactable must change nothing.
            Click(workout);
            Assert.Equal(strength, Player.Attributes.Strength);
            Assert.Empty(Host.Errors);
        }

        [Fact]
        public void SparringAndJavelinPracticeMayRaiseTheFocusedSkill()
        {
            OpenLull(3);
            // NaturalSwordsman is set before the training view opens, and it multiplies the sword
            // chance by 1.5.
            Player.PlayerEnhancement.NaturalSwordsman = true;
            Open("Training");
            int total = TurnState.TotalTurns;
            // Chances: sword sparring 0.6 by 1.5 (natural swordsman) for the sword, 0.6 by 0.25 for the shield; shield sparring
            // 0.225 and 0.6; javelin 0.65 (a Coordination check).
            Random.InitState(5);

            // With seed 5, sword sparring raises the sword skill but not the shield, and shield
            // sparring then raises only the shield.
            Click("SwordSparring");
            Assert.StartsWith("You drill with your comrades." + System.Environment.NewLine + "The practice pays off.", Alert);
            Assert.Equal(41, Player.Skills.ShortSword);
            Assert.Equal(40, Player.Skills.Shield);
            Continue();
            Click("ShieldSparring");
            Assert.Equal(41, Player.Skills.ShortSword);
            Assert.Equal(41, Player.Skills.Shield);
            Continue();
            Click("Javelin");
            Assert.Equal(36, Player.Skills.Javelin);
            Assert.Contains("Javelin skill rises by 1.", Alert);
            // Three actions have spent three turns.
            Assert.Equal(total - 3, TurnState.RemainingTurns);

            // A skill at the most it can be trained gives no chance at all.
            Continue();
            // At 90 the chance is zero, so the alert ends by saying so and the shield skill stays
            // at 90.
            Player.Skills.Shield = 90;
            Player.Skills.ShortSword = 90;
            Click("ShieldSparring");
            Assert.EndsWith("You can get no better at this.", Alert);
            Assert.Equal(90, Player.Skills.Shield);
            Assert.Empty(Host.Errors);
        }
    }
}
