/*
 * Drives the foraging mini-game through the player's own inputs and then checks the ForagingData
 * asset, the map's tiles and the on-screen texts. The inputs are arrow keys and touch-pad drags to
 * move, button clicks to collect and to take opportunities, and answers to alerts and confirms.
 * LaunchForaging has to run first, because it sets the foraging, data and forager fields that
 * Tiles, Here, Move, GoTo and Nearest all read. Tiles are found by world position, and each step
 * waits for the mover's MovedToTile event rather than for a fixed number of frames. The
 * end-of-foraging tests gather supplies with Gather, leave by walking back to the start or by
 * burning the time, and then read the alerts and conversations that Told collects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PixelCrushers.DialogueSystem;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Vellezo.Rlcs.Foraging;
using Vellezo.Rlcs.Foraging.Movement;
using Vellezo.Rlcs.Foraging.Opportunities;
using Vellezo.Rlcs.Lull.Happenings;
using Xunit;

namespace Rlcs.Tests
{
    /// <summary>
    /// F1-F5: foraging, the map mini-game opened on a lull turn.
    /// </summary>
    public class ForagingTests : LullGameTest
    {
        /// <summary>
        /// Set by LaunchForaging; the first test sets only this one itself, so data and forager
        /// stay null there.
        /// </summary>
        private GameObject foraging;
        private ForagingData data;
        private Transform forager;

        // The foraging map, as the alert of a foraging turn opens it.
        private void LaunchForaging()
        {
            // The selector asset supplies the map prefab, the possible ambushes and the settlement
            // happenings, so Launch opens the map without the turn alert.
            var selector = Resources.Load<ForagingHappeningSelector>("Lull/Happenings/ForagingHappeningSelector");
            new ForagingHappeningLauncher(selector.ForagingPrefab, selector.PossibleAmbushes, selector.SpecificSettlementHappenings).Launch();
            // One frame lets the launched prefab come alive; Single then fails if no map or more
            // than one map is live, so a relaunch needs the last map gone.
            Host.Step();
            foraging = LiveAll<MainForaging>().Single().gameObject;
            // The shared data asset that the tests read RemainingTime, GatheredSupplies and
            // CollectedSettlements from.
            data = Resources.Load<ForagingData>("Foraging/ForagingData");
            forager = Find<Transform>(foraging, "Forager");
        }

        private List<Tile> Tiles()
        {
            Transform map = Find<Transform>(foraging, "Map");
            // Lists the Map object's direct children in hierarchy order, taking the Tile on each.
            return Enumerable.Range(0, map.childCount).Select(i => map.GetChild(i).GetComponent<Tile>()).ToList();
        }

        /// <summary>
        /// Matches within 0.1 units (a squared distance under 0.01) to absorb float drift; it
        /// returns null where no tile stands, which Move uses to tell off-map steps.
        /// </summary>
        private Tile TileAt(Vector3 position) => Tiles().FirstOrDefault(t => (t.transform.position - position).sqrMagnitude < 0.01f);

        /// <summary>
        /// Recomputed on each read from the forager's current position.
        /// </summary>
        private Tile Here => TileAt(forager.position);

        /// <summary>
        /// Tile types are looked up by name; "Plain", for example, loads
        /// "Foraging/Tiles/PlainType".
        /// </summary>
        private static bool Is(Tile tile, string type) => tile.IsOfTileType(Resources.Load<TileType>("Foraging/Tiles/" + type + "Type"));

        private string Shown(string text) => Find<Text>(foraging, text).text;

        /// <summary>
        /// Reads the button's own active flag and ignores its parents.
        /// </summary>
        private bool Active(string button) => Find<Button>(foraging, button).gameObject.activeSelf;

        // One step with the arrow keys, until the forager stands on the next tile.
        private void Move(int dx, int dy)
        {
            // dx is checked before dy; Move(0, 1) presses UpArrow, and Move(0, 0) would fall
            // through to DownArrow.
            KeyCode key = dx > 0 ? KeyCode.RightArrow : dx < 0 ? KeyCode.LeftArrow : dy > 0 ? KeyCode.UpArrow : KeyCode.DownArrow;
            // Decided before the key press, while the forager still stands on its starting tile.
            bool onMap = TileAt(forager.position + new Vector3(dx, dy)) != null;
            bool moved = false;
            EventHandler<Vellezo.Rlcs.Foraging.CustomEventArgs.ForageMovementEventArgs> arrived = (sender, e) => moved = true;
            var mover = forager.GetComponent<Vellezo.Rlcs.Foraging.Movement.ForagingMover>();
            // The flag is set only by this call's handler, which is removed again at the end so
            // handlers do not pile up over many steps.
            mover.MovedToTile += arrived;
            Press(key);
            // An on-map step must arrive within 30 frames; an off-map step gets no extra frames,
            // and only no arrival during Press's frames passes.
            Assert.Equal(onMap, Host.RunUntil(() => moved, onMap ? 30 : 0));
            mover.MovedToTile -= arrived;
        }

        // Up or down first, then across (the start is on the bottom row).
        private void GoTo(Tile tile)
        {
            // Closes the rows one step at a time; 0.5 is half a tile, so from (0, -10) to (3, -7)
            // this presses Up three times, then Right three times.
            while (Math.Abs(tile.transform.position.y - forager.position.y) > 0.5f)
            {
                Move(0, Math.Sign(tile.transform.position.y - forager.position.y));
            }
            while (Math.Abs(tile.transform.position.x - forager.position.x) > 0.5f)
            {
                Move(Math.Sign(tile.transform.position.x - forager.position.x), 0);
            }
        }

        private Tile Nearest(Func<Tile, bool> wanted)
        {
            // Only tiles on rows strictly above the forager qualify, nearest by squared distance;
            // First throws when none is left.
            return Tiles().Where(t => t.transform.position.y > forager.position.y && wanted(t))
                .OrderBy(t => (t.transform.position - forager.position).sqrMagnitude).First();
        }

        [Fact]
        public void AForagingTurnOfAnOptioOpensTheForagingMap()
        {
            // Promoting the player puts exactly one foraging turn into the lull's allocation,
            // which Single requires.
            OpenLull(1);
            Player.Rank.Promote();
            int foragingTurn = TurnState.ForagingAllocatedTurns.Single();
            // Spends and continues every turn before the foraging one, so the map must still be
            // closed after them.
            for (int turn = 1; turn < foragingTurn; turn++)
            {
                Turns.SpendTurns();
                Continue();
            }
            Assert.Empty(LiveAll<MainForaging>());

            // Spending the foraging turn raises the camp alert; only its continue, plus a frame,
            // opens the map.
            Turns.SpendTurns();
            Assert.Equal("Something happens in the camp.", Alert);
            Click(boot, "AlertContinue");
            Host.Step();

            foraging = LiveAll<MainForaging>().Single().gameObject;
            Assert.Equal("Gather supplies before time runs out.", Alert);
            // A fresh map starts with a full timer of 100, no supplies, and the start tile's name,
            // Camp.
            Assert.Equal(100f, Find<Slider>(foraging, "Timer").value);
            Assert.Equal(0f, Find<Slider>(foraging, "Supplies").value);
            Assert.Equal("Camp", Shown("TileType"));
            Assert.Empty(Host.Errors);
        }

        [Fact]
        public void TheMapIsGeneratedWithOneTileOnEverySquareAndTheForagerOnTheStart()
        {
            OpenLull(2);
            LaunchForaging();

            List<Tile> tiles = Tiles();
            // 400 tiles at distinct positions within -10..9 on both axes means a 20 by 20 grid
            // with every square filled once.
            Assert.Equal(400, tiles.Count);
            Assert.Equal(400, tiles.Select(t => t.transform.position).Distinct().Count());
            Assert.All(tiles, t => Assert.InRange(t.transform.position.x, -10, 9));
            Assert.All(tiles, t => Assert.InRange(t.transform.position.y, -10, 9));
            // The single start tile is at (0, -10) on the bottom row, and the forager stands on
            // it.
            Assert.Equal(new Vector3(0, -10), Assert.Single(tiles, t => Is(t, "Start")).transform.position);
            Assert.Same(Here, Assert.Single(tiles, t => Is(t, "Start")));
            // One or two settlements, all at y above -5, so they are never near the bottom of the
            // map.
            Assert.InRange(tiles.Count(t => Is(t, "Settlement")), 1, 2);
            Assert.All(tiles.Where(t => Is(t, "Settlement")), t => Assert.True(t.transform.position.y > -5));
            Assert.True(tiles.Count(t => Is(t, "Forest")) >= 2);
            Assert.True(tiles.Count(t => Is(t, "Hill")) >= 2);
            Assert.Contains(tiles, t => Is(t, "Plain") && t.SupplyLevel > 5);
            // Opportunities follow the tile type: Forest gives Hunting, Hill gives Finding, and
            // any other type gives Fishing.
            Assert.All(tiles.Where(t => t.Opportunity != null), t => Assert.Equal(
                Is(t, "Forest") ? "Hunting" : Is(t, "Hill") ? "Finding" : "Fishing", t.Opportunity.name));
            Assert.Contains(tiles, t => t.Opportunity != null);
            Assert.Empty(Host.Errors);
        }

        [Fact]
        public void MovingToATileSpendsItsMovementTimeAndOffTheMapIsRefused()
        {
            // Set before launch so that the map shows its touch pad, which is checked further
            // down.
            Input.touchSupported = true;
            OpenLull(3);
            LaunchForaging();
            ReadAlerts();

            // Down from the bottom row leaves the map: the step is refused with an alert, and
            // neither the position nor the time changes.
            Move(0, -1);
            Assert.Equal("You cannot go there from here.", Alert);
            Assert.Equal(new Vector3(0, -10), forager.position);
            Assert.Equal(100f, data.RemainingTime);
            ReadAlerts();

            Tile next = TileAt(new Vector3(0, -9));
            Move(0, 1);

            Assert.Same(next, Here);
            // A step costs the destination tile's MovementCost, so two steps cost 100 minus both
            // tiles' costs.
            Assert.Equal(100f - next.MovementCost, data.RemainingTime);
            Assert.Equal(data.RemainingTime, Find<Slider>(foraging, "Timer").value);
            Assert.Equal(next.GetLocalizedName(), Shown("TileType"));
            Assert.Equal(next.MovementCost.ToString(), Shown("MovementCost"));
            Tile right = TileAt(new Vector3(1, -9));
            Move(1, 0);
            Assert.Equal(100f - next.MovementCost - right.MovementCost, data.RemainingTime);

            // On a touch screen, the touch pad: a swipe up across it, one tile up.
            TouchMover pad = Find<TouchMover>(foraging, "TouchPad");
            Assert.True(pad.gameObject.activeInHierarchy);
            // A 20-point upward delta, sent through the full press, drag and release sequence.
            var swipe = new PointerEventData(null) { delta = new Vector2(0, 20) };
            pad.OnPointerDown(swipe);
            pad.OnBeginDrag(swipe);
            pad.OnDrag(swipe);
            pad.OnEndDrag(swipe);
            pad.OnPointerUp(swipe);
            Tile above = TileAt(new Vector3(1, -8));
            // The drag's step is carried out over later frames, so this waits up to 30 of them.
            Assert.True(Host.RunUntil(() => Here == above, 30));
            Assert.Empty(Host.Errors);
        }

        [Fact]
        public void OnATileThePlayerCollectsItsSuppliesAndRunsItsOpportunity()
        {
            OpenLull(4);
            LaunchForaging();
            ReadAlerts();

            // A plain without an opportunity, which leaves the Collect button as the only action.
            Tile plain = Nearest(t => Is(t, "Plain") && t.Opportunity == null);
            GoTo(plain);
            float supplies = plain.Supplies;
            float time = data.RemainingTime;
            Assert.True(Active("BtnCollect"));
            // The cost is shown with one decimal in the invariant culture; Intellect 40, for
            // example, shows "Time: 13.0".
            Assert.Equal("Time: " + (15f - Player.Attributes.Intellect * 0.05f).ToString("F1", System.Globalization.CultureInfo.InvariantCulture),
                Shown("CollectCost"));
            Click(foraging, "BtnCollect");
            // Awareness above or below the average (50) adds or takes 1% a point; each point of intellect saves 0.05 time.
            float gathered = supplies * (1 + (Player.Attributes.Awareness - 50) * 0.01f);
            // With 10 supplies and Awareness 60 this is 10 × 1.1 = 11, compared to three decimal
            // places.
            Assert.Equal(gathered, data.GatheredSupplies, 3);
            Assert.Equal(time - (15f - Player.Attributes.Intellect * 0.05f), data.RemainingTime, 3);
            Assert.Equal(gathered, Find<Slider>(foraging, "Supplies").value, 3);
            // Collecting empties the tile and hides the button, so a tile can be collected only
            // once.
            Assert.Equal(0f, plain.Supplies);
            Assert.False(Active("BtnCollect"));

            // Fishing opportunities are CatchingOpportunity instances, looked for here only on
            // plains.
            Tile fishing = Nearest(t => t.Opportunity is CatchingOpportunity && Is(t, "Plain"));
            GoTo(fishing);
            Continue();
            Assert.True(Active("BtnOpportunity"));
            Assert.Equal("Fish", Shown("OpportunityTitle"));
            Click(foraging, "BtnOpportunity");
            Assert.Equal("Foraging/Fishing", DialogueManager.lastConversationStarted);
            // Taking the opportunity removes it from the tile and hides its button.
            Assert.Null(fishing.Opportunity);
            Assert.False(Active("BtnOpportunity"));
            // The fishing conversation ends with its outcome: its entry calls the supplies distributor asset.
            time = data.RemainingTime;
            Resources.Load<CatchingSuppliesDistributor>("Foraging/Opportunities/FishingSupplies").GiveSuppliesOnSuccess();
            DialogueManager.StopConversation();
            // A successful catch adds 8 supplies and takes 10 time, measured from the moment the
            // conversation was ending.
            Assert.Equal(gathered + 8f, data.GatheredSupplies, 3);
            Assert.Equal(time - 10f, data.RemainingTime);
            Assert.Empty(Host.Errors);
        }

        [Fact]
        public void SettlementsMayTellTheirStoryInsteadOfSupplyingAndAmbushesLurkOnTheWay()
        {
            // The settlement and ambush behaviour is asserted against this lull's seed.
            OpenLull(12);
            LaunchForaging();
            ReadAlerts();
            // The moves after which an ambush was announced.
            var ambushes = new List<int>();
            int moves = 0;
            var mover = forager.GetComponent<Vellezo.Rlcs.Foraging.Movement.ForagingMover>();
            // Counts every arrival on a tile, so the ambush list records after which move each
            // ambush came.
            mover.MovedToTile += (sender, e) => moves++;
            Vellezo.Rlcs.Management.Alerts.AlertDispatcher.MessageDispatched += (sender, e) =>
            {
                if (e.Message == "Ambush!")
                {
                    ambushes.Add(moves);
                }
            };

            GoTo(Nearest(t => Is(t, "Settlement")));
            // Exactly one ambush on the way to the settlement, and not on the first step.
            Assert.Single(ambushes);
            Assert.True(ambushes[0] > 1);
            Assert.Equal(new[] { "Ambush!" }, ReadAlerts());
            Assert.Contains(DialogueManager.lastConversationStarted, new[] { "Foraging/AmbushBandits", "Foraging/AmbushWolves" });
            DialogueManager.StopConversation();

            // On this settlement Collect starts a story instead of giving supplies, and it still
            // counts as collected.
            Click(foraging, "BtnCollect");
            Assert.Equal("Foraging/FarmerWelcome", DialogueManager.lastConversationStarted);
            Assert.Equal(0f, data.GatheredSupplies);
            Assert.Equal(1, data.CollectedSettlements);
            DialogueManager.StopConversation();
            // Stepping off and back makes the settlement collectable a second time, which now
            // tells a different story.
            Move(0, -1);
            Move(0, 1);
            Click(foraging, "BtnCollect");
            Assert.Equal("Foraging/ElderTribute", DialogueManager.lastConversationStarted);
            Assert.Equal(2, data.CollectedSettlements);
            // The tribute happening is used up for this player, while the welcome can still come
            // again.
            Assert.False(Player.UsedHappenings.IsEligible("Foraging/ElderTribute"));
            Assert.True(Player.UsedHappenings.IsEligible("Foraging/FarmerWelcome"));
            Assert.Empty(ReadAlerts());
            Assert.Empty(Host.Errors);
        }

        // Collects from the nearest plains until that much is gathered.
        private void Gather(float atLeast)
        {
            // Each pass collects the nearest untouched plain above the forager, so the forager
            // works its way up the map; collecting zeroes the tile, which keeps it from being
            // picked again.
            while (data.GatheredSupplies < atLeast)
            {
                GoTo(Nearest(t => Is(t, "Plain") && t.Opportunity == null && t.Supplies > 0));
                Click(foraging, "BtnCollect");
            }
        }

        private void BackToCamp()
        {
            // The start tile is unique, and reaching it is what ends the foraging.
            GoTo(Tiles().Single(t => Is(t, "Start")));
        }

        // Up and down until the time is over.
        private void WaitOutTheTime()
        {
            int direction = forager.position.y > -10 ? -1 : 1;
            // Flips direction before every step so the forager goes back and forth until the timer
            // reaches 0.
            while (data.RemainingTime > 0)
            {
                Move(0, direction = -direction);
            }
        }

        // The conversation going on, then each alert continued as the player does (once it can be) and the
        // conversation it started; each conversation is played to its end.
        private List<string> Told()
        {
            var told = new List<string>();
            // Within each pass a running conversation is recorded before the alert; the loop ends
            // only when neither is left.
            do
            {
                if (DialogueManager.isConversationActive)
                {
                    told.Add(DialogueManager.lastConversationStarted);
                    DialogueManager.StopConversation();
                }
                if (Alert != null)
                {
                    told.Add(Alert);
                    // The continue button may stay inactive for a while, so clicks are retried for
                    // up to 60 frames.
                    Assert.True(Host.RunUntil(() => Click(boot, "AlertContinue"), 60));
                }
            }
            while (Alert != null || DialogueManager.isConversationActive);
            // One more frame lets the map close after the last conversation.
            Host.Step();
            return told;
        }

        private void AssertEndedWith(string narration, List<string> told)
        {
            // The narration is a conversation named under "Foraging/", and the map must already be
            // gone.
            Assert.Contains("Foraging/" + narration, told);
            Assert.Empty(LiveAll<MainForaging>());
        }

        [Fact]
        public void BackToCampForagingEndsWithTheStoryOfWhatWasGatheredAndAsksWhenItIsNotEnough()
        {
            OpenLull(14);
            LaunchForaging();
            ReadAlerts();
            // Stepping away and back onto the start asks for confirmation before leaving;
            // answering No keeps the map open.
            Move(0, 1);
            Move(0, -1);
            Confirm(false);
            Assert.Single(LiveAll<MainForaging>());
            Move(0, 1);
            Move(0, -1);
            Confirm(true);
            // Leaving with nothing gathered ends with LeftWayTooSoon.
            AssertEndedWith("LeftWayTooSoon", Told());

            LaunchForaging();
            // 10 supplies is short of the goal: the confirm still appears and the ending is
            // LeftTooSoon.
            Gather(10);
            BackToCamp();
            Assert.Single(LiveAll<MainForaging>());
            Confirm(true);
            AssertEndedWith("LeftTooSoon", Told());

            LaunchForaging();
            Gather(20);
            // 20 supplies fills the supplies bar exactly to the goal and raises an alert saying
            // so.
            Assert.Equal(data.SuppliesGoal, Find<Slider>(foraging, "Supplies").value);
            Assert.Contains("You have all the supplies you need.", Told());
            BackToCamp();
            // Once the goal is reached, going back to camp asks no confirmation and ends with Ok.
            Assert.Empty(LiveAll<Vellezo.Rlcs.Common.UI.ModalConfirm>());
            AssertEndedWith("Ok", Told());
            Assert.Empty(Host.Errors);
        }

        [Fact]
        public void WhenTimeRunsOutForagingEndsWithTheStoryOfWhatWasGathered()
        {
            OpenLull(15);
            LaunchForaging();
            WaitOutTheTime();
            List<string> told = Told();
            // The very-incomplete narration starts right after the time-out alert is continued.
            Assert.Equal("Foraging/TimeOutVeryIncomplete", told[told.IndexOf("Time is up. Back to camp with what you have.") + 1]);
            AssertEndedWith("TimeOutVeryIncomplete", told);

            LaunchForaging();
            // The same three amounts as the walk-back test, with time-out endings instead: 0, 10
            // and 20 gathered.
            Gather(10);
            WaitOutTheTime();
            AssertEndedWith("TimeOutIncomplete", Told());

            LaunchForaging();
            Gather(20);
            WaitOutTheTime();
            AssertEndedWith("TimeOut", Told());
            Assert.Empty(Host.Errors);
        }
    }
}
