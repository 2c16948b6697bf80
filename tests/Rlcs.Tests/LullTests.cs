using System.Collections.Generic;
using System.Linq;
using PixelCrushers.DialogueSystem;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Vellezo.Rlcs.Common.UI;
using Vellezo.Rlcs.Lull.Turns;
using Vellezo.Rlcs.Management.Persistence.Data;
using Xunit;

namespace Rlcs.Tests
{
    /// <summary>
    /// A new game in a lull, and what the player does there (clicks, alerts, confirms).
    /// </summary>
    public abstract class LullGameTest : GameTest
    {
        // The lull scene: its initializer, which builds the lull from its prefab and data.
        private const string LullScene = @"{ ""name"": ""LullScene"", ""components"": [ { ""type"": ""Vellezo.Rlcs.Lull.LullInitializer"", ""fields"": {
            ""shopGenerator"": ""Lull/Shop/ShopGenerator"", ""turnInitLengthData"": ""Lull/TurnInitLengthData"",
            ""extraPatrolInitData"": ""Lull/ExtraDutyInitData"", ""randomHappeningSelector"": ""Lull/Happenings/RandomHappeningSelector"",
            ""foragingHappeningSelector"": ""Lull/Happenings/ForagingHappeningSelector"",
            ""traitBasedHappeningSelector"": ""Lull/Happenings/TraitBasedHappeningSelector"",
            ""opinionIncidentSelector"": ""Lull/Happenings/OpinionIncidentSelector"", ""lullPartNumber"": ""II"",
            ""nextBattleInterludeScene"": { ""m_SceneName"": ""Battle"" }, ""lullPrefab"": ""Lull/LullInitGateway"" } } ] }";

        protected GameObject lull => sceneRoot;

        // A new game started, then the lull scene loaded (Unity opens its objects), with randomness seeded.
        protected GameObject OpenLull(int seed)
        {
            // NewGame comes first so that a player exists. The seed is set after it and just
            // before the scene change, so the lull's rolls depend on the seed alone.
            NewGame();
            // The scene content is registered before the change so that it is built when Lull
            // loads.
            OnLoadOf("Lull", LullScene);
            Random.InitState(seed);
            ChangeScene("Lull");
            return lull;
        }

        protected TurnRunner Turns => Find<TurnRunner>(lull, "Turns");

        protected SavedTurnRunner TurnState => Turns.GetSaveData();

        protected static void RightClick(Component row)
        {
            // Calls the handler directly with a right-button event; no event system is involved,
            // so nothing raycasts.
            row.GetComponent<Vellezo.Rlcs.Common.UI.RightClickButton>().OnPointerClick(new PointerEventData(null) { button = PointerEventData.InputButton.Right });
        }

        // The player reads the alerts of the turn and leaves any story it opened.
        protected List<string> Continue()
        {
            // Alerts are read before the story is stopped.
            List<string> alerts = ReadAlerts();
            DialogueManager.StopConversation();
            return alerts;
        }

        protected void Click(string button)
        {
            Click(lull, button);
        }

        // The player opens a sub-board from the main board (a frame goes by).
        protected void Open(string board)
        {
            Click("Btn" + board);
            // A frame goes by so that the board shown by the click is active before it is used.
            Host.Step();
        }

        protected void SetWealth(int wealth)
        {
            // ChangeMoney takes a difference: going from 35 to 20 calls it with -15.
            Player.Money.ChangeMoney(wealth - Player.Money.Wealth);
        }
    }

    /// <summary>
    /// L1-L9: the lull between battles, its turns, boards, activities, shop and moving on.
    /// </summary>
    public class LullTests : LullGameTest
    {
        [Fact]
        public void LullSetUpRollsItsTurnsAndAllocatesHappeningsAndForaging()
        {
            OpenLull(7);

            SavedTurnRunner turns = TurnState;
            // A lull rolls 8 to 10 turns and starts with all of them left.
            Assert.InRange(turns.TotalTurns, 8, 10);
            Assert.Equal(turns.TotalTurns, turns.RemainingTurns);
            Assert.Contains(3, turns.RandomHappeningAllocatedTurns);
            // Happenings fall on 2 or 3 turns, never the first or the last; with this seed, turn 3
            // is one of them.
            Assert.InRange(turns.RandomHappeningAllocatedTurns.Length, 2, 3);
            Assert.All(turns.RandomHappeningAllocatedTurns, t => Assert.InRange(t, 2, turns.TotalTurns - 1));
            int foraging = Assert.Single(turns.ForagingAllocatedTurns);
            // Not on the forbidden first turn, the last one or in the cold season (turns 6 and 7).
            Assert.InRange(foraging, 2, turns.TotalTurns - 1);
            Assert.DoesNotContain(foraging, new[] { 6, 7 });
            // Foraging never shares a turn with a happening.
            Assert.DoesNotContain(foraging, turns.RandomHappeningAllocatedTurns);
            // The slider shows the turns left and is full at the start; Move On shows only once
            // time is over.
            Assert.Equal(turns.TotalTurns, Find<Slider>(lull, "TurnSlider").value);
            Assert.False(Find<Button>(lull, "BtnMoveOn").gameObject.activeSelf);
            Assert.True(Find<Transform>(lull, "MainBoard").gameObject.activeSelf);
            // II is the lullPartNumber given in LullScene.
            Assert.Equal("Lull II", Find<Text>(lull, "Title").text);
            // The title fades in within 60 frames, then out within 150.
            Assert.True(Host.RunUntil(() => Find<CanvasGroup>(lull, "Title").alpha == 1f, 60));
            Assert.True(Host.RunUntil(() => Find<CanvasGroup>(lull, "Title").alpha == 0f, 150));
            Assert.Empty(Host.Errors);
        }

        [Fact]
        public void SpendingTurnsPaysWagesHealsRunsIncidentsAndHappeningsUntilTimeIsOver()
        {
            OpenLull(11);
            // Health 30 below max leaves room to see the turn-1 heal of 10 and to end fully
            // healed.
            Player.Stats.Health -= 30;
            // A commander at Opinion.Max brings on the praise checked at the end.
            Player.PlayerOpinions.Commander.Score = Vellezo.Rlcs.Characters.Relationships.Opinion.Max;
            int wealth = Player.Money.Wealth;
            // The pay expected on each payday, at the rank's multiplier and 0.5.
            int wage = Player.Money.CalculateWage(Player.Rank.PayMultiplier, 0.5f);
            int total = TurnState.TotalTurns;
            var alertsOfTurn = new Dictionary<int, List<string>>();
            var conversationOfTurn = new Dictionary<int, string>();

            // Every turn is spent one at a time, and its alerts and any story are kept by turn.
            for (int turn = 1; turn <= total; turn++)
            {
                int health = Player.Stats.Health;
                Turns.SpendTurns();
                alertsOfTurn[turn] = ReadAlerts();
                // The story is noted before StopConversation ends it.
                conversationOfTurn[turn] = DialogueManager.isConversationActive ? DialogueManager.lastConversationStarted : null;
                DialogueManager.StopConversation();
                Assert.Equal(total - turn, TurnState.RemainingTurns);
                // Time is over after the last turn, so the slider is checked only on the turns
                // before it.
                if (turn < total)
                {
                    Assert.Equal(total - turn, Find<Slider>(lull, "TurnSlider").value);
                }
                if (turn == 1)
                {
                    Assert.Equal(health + 10, Player.Stats.Health);
                    Assert.Contains(alertsOfTurn[1], a => a.StartsWith("Your wounds heal slowly") && a.Contains("Mood falls by "));
                }
            }

            // Pay comes on turns 4 and 8. With 8 to 10 turns that is always exactly two wages,
            // hence wealth + 2 * wage.
            Assert.Equal(wealth + 2 * wage, Player.Money.Wealth);
            Assert.Contains(alertsOfTurn[4], a => a.Contains("Your pay: " + wage + " denarii."));
            Assert.Contains(alertsOfTurn[8], a => a.Contains("Your pay: " + wage + " denarii."));
            Assert.Contains("Something happens in the camp.", alertsOfTurn[3]);
            Assert.Equal("Lull/Recruits", conversationOfTurn[3]);
            // A happening that has run is used up and cannot be picked again.
            Assert.False(Player.UsedHappenings.IsEligible("Lull/Recruits"));
            // Turn 3 is checked above by name; the other allocated turns only need to hold some
            // lull story.
            foreach (int turn in TurnState.RandomHappeningAllocatedTurns.Where(t => t != 3))
            {
                Assert.Contains("Something happens in the camp.", alertsOfTurn[turn]);
                Assert.StartsWith("Lull/", conversationOfTurn[turn]);
            }
            Assert.Contains(alertsOfTurn.Values.SelectMany(a => a), a => a.StartsWith("The commander praises you"));
            // The trait-based brawl, once a lull: Lua scores the player's strength (55) against 60, a bad outcome.
            Assert.Single(conversationOfTurn.Values, "Lull/BrawlLost");
            Assert.Equal(new[] { "Brawl" }, TurnState.PickedTraitBased);
            // The 30 points below max are healed in full by the end.
            Assert.Equal(Player.Stats.MaxHealth, Player.Stats.Health);
            // The no-time alert comes last on the last turn.
            Assert.Equal("No time is left in this lull.", alertsOfTurn[total].Last());
            Assert.True(Turns.IsTimeOver);
            Assert.Empty(Host.Errors);
        }

        private bool IsOpen(string board) => Find<Transform>(lull, board).gameObject.activeSelf;

        [Fact]
        public void DecisionBoardsOpenOneAtATimeAndBackAsksBeforeLeavingTheShopStock()
        {
            OpenLull(3);
            // Each sub-board hides the main board and the help button while open, and its back
            // button restores both.
            foreach (string board in new[] { "Training", "Workout", "Shop", "Idle", "Misc" })
            {
                Open(board);
                Assert.True(IsOpen(board + "Board"));
                Assert.False(IsOpen("MainBoard"));
                Assert.False(IsOpen("BtnHelp"));
                Click(board + "Back");
                Assert.False(IsOpen(board + "Board"));
                Assert.True(IsOpen("MainBoard"));
                Assert.True(IsOpen("BtnHelp"));
            }

            Open("Shop");
            // Searching fills the stock, and leaving with stock on the board asks first.
            Click("BtnSearch");
            int rows = Find<Transform>(lull, "ShopItems").childCount;
            Assert.InRange(rows, 3, 5);
            Click("ShopBack");
            // Declining keeps the board and the same rows; accepting leaves the board and clears
            // the stock.
            Confirm(false);
            Assert.True(IsOpen("ShopBoard"));
            Assert.Equal(rows, Find<Transform>(lull, "ShopItems").childCount);
            Click("ShopBack");
            Confirm(true);
            Assert.True(IsOpen("MainBoard"));
            Assert.False(IsOpen("ShopBoard"));
            Assert.Equal(0, Find<Transform>(lull, "ShopItems").childCount);
            Assert.Empty(Host.Errors);
        }

        // The player does an activity: the alerts it gave (read and continued), and whether it took a turn.
        private (List<string> alerts, bool tookTurn) Do(string activity)
        {
            // A turn counts as taken only when remaining drops by exactly one.
            int remaining = TurnState.RemainingTurns;
            Click(activity);
            return (Continue(), TurnState.RemainingTurns == remaining - 1);
        }

        [Fact]
        public void IdleActivitiesTakeATurnAndChangeMoodOpinionAndMoneyButNotWithoutTheMoney()
        {
            OpenLull(5);
            Open("Idle");
            // 20 denarii pays for three nights out at 5 each, leaving 5.
            SetWealth(20);
            int mood = Player.Stats.Mood;
            int virtue = Player.Stats.Virtue;
            List<string> alerts;
            bool tookTurn;
            // Each night out raises mood by one less than the last: 3, then 2, then 1.
            foreach (int moodGain in new[] { 3, 2, 1 })
            {
                (alerts, tookTurn) = Do("HaveFun");
                Assert.True(tookTurn);
                Assert.StartsWith("You spend a night in the taverns.", alerts[0]);
                Assert.Contains("Mood rises by " + moodGain + ".", alerts[0]);
                // mood += moodGain moves the expected mood on with each night.
                Assert.Equal(mood += moodGain, Player.Stats.Mood);
            }
            Assert.Equal(5, Player.Money.Wealth);
            // Virtue falls by 1 over the three nights.
            Assert.Equal(virtue - 1, Player.Stats.Virtue);

            mood = Player.Stats.Mood;
            int comrades = Player.PlayerOpinions.Comrades.Score;
            (alerts, tookTurn) = Do("HangAround");
            Assert.True(tookTurn);
            Assert.StartsWith("You hang around the camp", alerts[0]);
            Assert.InRange(Player.Stats.Mood - mood, 0, 1);
            Assert.InRange(Player.PlayerOpinions.Comrades.Score - comrades, 0, 1);

            comrades = Player.PlayerOpinions.Comrades.Score;
            int wealth = Player.Money.Wealth;
            (alerts, tookTurn) = Do("PlayIdleGame");
            Assert.True(tookTurn);
            Assert.StartsWith("You play dice", alerts[0]);
            Assert.InRange(Player.Money.Wealth - wealth, -5, 5);
            Assert.InRange(Player.PlayerOpinions.Comrades.Score - comrades, -1, 2);

            // 4 is below the 5 a night costs but still enough for dice; at 0, dice is closed too.
            SetWealth(4);
            Assert.False(Find<Button>(lull, "HaveFun").interactable);
            Assert.True(Find<Button>(lull, "PlayIdleGame").interactable);
            // Clicking a disabled activity takes no turn.
            Assert.False(Do("HaveFun").tookTurn);
            SetWealth(0);
            Assert.False(Find<Button>(lull, "PlayIdleGame").interactable);
            Assert.False(Do("PlayIdleGame").tookTurn);
            Assert.Equal(0, Player.Money.Wealth);
            // Hanging around costs nothing and stays open at 0.
            Assert.True(Find<Button>(lull, "HangAround").interactable);
            Assert.Empty(Host.Errors);
        }

        [Fact]
        public void ExtraDutyNeedsTheRankAndMayMeetAStoryAndTheSacrificeIsOncePerLullForItsPrice()
        {
            OpenLull(2);
            Open("Misc");
            int comrades = Player.PlayerOpinions.Comrades.Score;
            (List<string> alerts, bool tookTurn) = Do("ExtraDuty");
            Assert.False(tookTurn);
            Assert.Equal(new[] { "Extra patrols are led by an optio or higher." }, alerts);
            Assert.Equal(comrades, Player.PlayerOpinions.Comrades.Score);

            // One promotion is enough for the patrols here.
            Player.Rank.Promote();
            int superior = Player.PlayerOpinions.Superior.Score;
            string story = null;
            // Patrols repeat until one meets a story, stopping while one turn is left for the
            // sacrifice. If no story is met, story stays null and the check below fails.
            while (story == null && TurnState.RemainingTurns > 1)
            {
                int mood = Player.Stats.Mood;
                Click("ExtraDuty");
                alerts = ReadAlerts();
                Assert.StartsWith("You take on an extra patrol.", alerts[0]);
                // Each patrol costs 0 to 2 mood.
                Assert.InRange(mood - Player.Stats.Mood, 0, 2);
                story = alerts.Contains("On patrol, you come across something.") ? DialogueManager.lastConversationStarted : null;
                DialogueManager.StopConversation();
            }
            Assert.Contains(story, new[] { "Lull/NightWatch", "Lull/Deserter" });
            // The patrols raised both the comrades' and the superior's opinion.
            Assert.True(Player.PlayerOpinions.Comrades.Score > comrades);
            Assert.True(Player.PlayerOpinions.Superior.Score > superior);

            // 9 is too little for the sacrifice; from 15 it takes 10, leaving 5.
            SetWealth(9);
            Assert.False(Find<Button>(lull, "OfferSacrifice").interactable);
            SetWealth(15);
            int moodBefore = Player.Stats.Mood;
            (alerts, tookTurn) = Do("OfferSacrifice");
            Assert.True(tookTurn);
            Assert.StartsWith("You offer a sacrifice to the gods.", alerts[0]);
            Assert.Contains(Player.Stats.Mood - moodBefore, new[] { 1, 3 });
            Assert.Equal(5, Player.Money.Wealth);
            // Wealth is topped up so the refusal below comes from the offering already made, not
            // from the money.
            SetWealth(15);
            (alerts, tookTurn) = Do("OfferSacrifice");
            // A second offering in the same lull is refused, with no turn and no cost.
            Assert.False(tookTurn);
            Assert.Equal(new[] { "You have already made your offering in this lull." }, alerts);
            Assert.Equal(15, Player.Money.Wealth);
            Assert.Empty(Host.Errors);
        }

        private List<Transform> ShopRows()
        {
            Transform rows = Find<Transform>(lull, "ShopItems");
            return Enumerable.Range(0, rows.childCount).Select(rows.GetChild).ToList();
        }

        private static string RowName(Transform row) => Find<Text>(row.gameObject, "Name").text;

        [Fact]
        public void SearchingTheMarketTakesATurnAndBuyingPaysTheInflatedPriceOrIsRefusedWithoutTheMoney()
        {
            OpenLull(4);
            Open("Shop");
            SetWealth(500);
            // Searching takes a turn; a frame goes by so the stock shows and the shop title hides.
            Click("BtnSearch");
            Host.Step();
            Assert.Equal(TurnState.TotalTurns - 1, TurnState.RemainingTurns);
            Assert.False(Find<Text>(lull, "ShopTitle").gameObject.activeSelf);
            List<Transform> rows = ShopRows();
            Assert.InRange(rows.Count, 3, 5);

            // With seed 4 the stock holds a gladius or a spatha; First throws if it holds neither.
            Transform weaponRow = rows.First(r => RowName(r) == "Gladius" || RowName(r) == "Spatha");
            string weapon = RowName(weaponRow);
            int price = int.Parse(Find<Text>(weaponRow.gameObject, "Price").text);
            Click(weaponRow.GetComponent<Button>());
            Assert.Equal(weapon, Find<Text>(lull, "ShopItemName").text);
            Assert.Equal(price.ToString(), Find<Text>(lull, "ShopPrice").text);
            // The base price of the same weapon type, which the market price exceeds.
            int basePrice = (weapon == "Gladius" ? Resources.Load<Vellezo.Rlcs.Equipment.Weapons.WeaponTypeData>("Player/Kit/Gladius")
                : Resources.Load<Vellezo.Rlcs.Equipment.Weapons.WeaponTypeData>("Player/Kit/Spatha")).BasePrice;
            Assert.True(price > basePrice);
            // Buying pays at once and stashes the weapon before the equip confirm.
            int stashed = Player.Inventory.Weapon.Stash.GetItems().Count();
            Click("BtnBuy");
            Assert.Equal(500 - price, Player.Money.Wealth);
            Assert.Equal(stashed + 1, Player.Inventory.Weapon.Stash.GetItems().Count());
            // Accepting the equip confirm changes the held weapon, while the stash count stays at
            // stashed + 1.
            Confirm(true);
            Assert.Equal(weapon, Player.Inventory.Weapon.HeldWeapon.DisplayName());
            Assert.Equal(stashed + 1, Player.Inventory.Weapon.Stash.GetItems().Count());
            Assert.Equal(rows.Count - 1, ShopRows().Count);

            // Row 0 costs more than 10 here, so Buy is disabled and clicking it spends nothing.
            SetWealth(10);
            Click(ShopRows()[0].GetComponent<Button>());
            Assert.False(Find<Button>(lull, "BtnBuy").interactable);
            Click("BtnBuy");
            Assert.Equal(10, Player.Money.Wealth);
            Assert.Equal(rows.Count - 1, ShopRows().Count);

            // A new search with stock on the board asks first, then takes a second turn and rolls
            // 3 to 5 new rows.
            Click("BtnSearch");
            Confirm(true);
            Assert.Equal(TurnState.TotalTurns - 2, TurnState.RemainingTurns);
            Assert.InRange(ShopRows().Count, 3, 5);
            Assert.Empty(Host.Errors);
        }

        private List<Vellezo.Rlcs.Lull.Shop.UI.SellItemRow> SaleRows(string container)
        {
            Transform parent = Find<Transform>(lull, container);
            return Enumerable.Range(0, parent.childCount).Select(i => parent.GetChild(i).GetComponent<Vellezo.Rlcs.Lull.Shop.UI.SellItemRow>())
                .Where(row => row != null).ToList();
        }

        [Fact]
        public void SellingPutsItemsOnSaleAndPaysTheirScrapValueThenTheShopOffersThem()
        {
            OpenLull(6);
            Open("Shop");
            // Starting from 0 makes the final wealth equal to the scrap paid.
            SetWealth(0);
            Click("BtnSell");
            Host.Step();
            Assert.Equal("Gladius", Find<Text>(Assert.Single(SaleRows("Equipped")).gameObject, "Name").text);
            var spatha = Assert.Single(SaleRows("Stashed"));
            Assert.Equal("Spatha", Find<Text>(spatha.gameObject, "Name").text);
            int scrap = int.Parse(Find<Text>(spatha.gameObject, "Price").text);
            // Scrap is half the price by integer division; for example, a price of 31 gives 15.
            Assert.Equal(Player.Inventory.Weapon.Stash.GetItems().Single().Price() / 2, scrap);

            // A stashed item goes on sale at once, and the total shows its scrap.
            RightClick(spatha);
            Host.Step();
            Assert.Empty(SaleRows("Stashed"));
            Assert.Single(SaleRows("OnSale"));
            Assert.Equal(scrap.ToString(), Find<Text>(lull, "Total").text);
            // An equipped item asks first.
            RightClick(Assert.Single(SaleRows("Equipped")));
            Confirm(true);
            Assert.Equal(2, SaleRows("OnSale").Count);
            // Cancelling returns the items on sale to their lists.
            Click("BtnCancelSale");
            Host.Step();
            Assert.Empty(SaleRows("OnSale"));
            Assert.Single(SaleRows("Stashed"));

            RightClick(Assert.Single(SaleRows("Stashed")));
            // Confirming pays the scrap, removes the spatha from the stash and leaves the gladius
            // held; the shop then offers the spatha.
            Click("BtnConfirmSale");
            Host.Step();
            Assert.Equal(scrap, Player.Money.Wealth);
            Assert.Empty(Player.Inventory.Weapon.Stash.GetItems());
            Assert.Equal("Gladius", Player.Inventory.Weapon.HeldWeapon.DisplayName());
            Assert.Equal("Spatha", RowName(Assert.Single(ShopRows())));

            Click(Find<Toggle>(lull, "HelmetTab"));
            Host.Step();
            Assert.Equal("Montefortino helmet", Find<Text>(Assert.Single(SaleRows("Equipped")).gameObject, "Name").text);
            Assert.Equal("Coolus helmet", Find<Text>(Assert.Single(SaleRows("Stashed")).gameObject, "Name").text);
            // One click back on the weapons tab lists the weapons, one on the helmets the helmets.
            Click(Find<Toggle>(lull, "WeaponTab"));
            Host.Step();
            Assert.Equal("Gladius", Find<Text>(Assert.Single(SaleRows("Equipped")).gameObject, "Name").text);
            Click(Find<Toggle>(lull, "HelmetTab"));
            Host.Step();
            // Once the player stops its confirm, a right click puts the worn helmet on sale at once.
            RightClick(Assert.Single(SaleRows("Equipped")));
            // The stop toggle is ticked on the live modal before accepting, which stops this
            // confirm.
            Click(Find<Toggle>(Live<ModalConfirm>().gameObject, "StopToggle"));
            Confirm(true);
            // The helmet comes off sale so the next right click can show that the confirm no
            // longer appears.
            Click("BtnCancelSale");
            Host.Step();
            RightClick(Assert.Single(SaleRows("Equipped")));
            Host.Step();
            Assert.Null(Live<ModalConfirm>());
            Assert.Single(SaleRows("OnSale"));
            RightClick(Assert.Single(SaleRows("Stashed")));
            // Closing with items on sale asks first. Afterwards the sale screen is empty and the
            // stashed helmet is still there, so nothing was sold.
            Click("BtnCloseSales");
            Confirm(true);
            Assert.False(Find<Transform>(lull, "SaleScreen").childCount > 0);
            Assert.Single(Player.Inventory.Helmet.Stash.GetItems());
            Assert.Empty(Host.Errors);
        }

        [Fact]
        public void WhenTimeIsOverMovingOnSavesTheGameAndLoadsTheNextScene()
        {
            OpenLull(8);
            Open("Idle");
            // Hang around until no time is left; Move On stays hidden until then.
            while (!Turns.IsTimeOver)
            {
                Assert.False(Find<Button>(lull, "BtnMoveOn").gameObject.activeSelf);
                Click("HangAround");
                Continue();
            }
            Assert.False(Find<Button>(lull, "HangAround").interactable);
            Assert.False(Find<Transform>(lull, "TurnPanel").gameObject.activeSelf);
            Assert.True(Find<Button>(lull, "BtnMoveOn").gameObject.activeSelf);
            // No save exists before Move On.
            Assert.False(System.IO.File.Exists(SaveFile));

            // Move On writes the save at once, before the next scene loads.
            Click("BtnMoveOn");

            string save = System.IO.File.ReadAllText(SaveFile);
            Assert.Contains("\"sceneName\": \"Lull\"", save);
            Assert.Contains("\"remainingTurns\": 0", save);
            // Battle is the nextBattleInterludeScene given in LullScene.
            Assert.True(Host.RunUntil(() => SceneManager.GetActiveScene().name == "Battle", 200));
            Assert.Empty(Host.Errors);
        }
    }
}
