using System.Collections.Generic;
using System.Linq;
using PixelCrushers.DialogueSystem;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.Interface.UInput;
using Vellezo.Rlcs.Lull.Turns;
using Vellezo.Rlcs.Management;
using Vellezo.Rlcs.Management.Persistence.Data;
using Xunit;

namespace Rlcs.Tests
{
    /// <summary>
    /// L1-L9: the lull between battles, its turns, boards, activities, shop and moving on.
    /// </summary>
    public class LullTests : GameTest
    {
        // The lull scene: its initializer, which builds the lull from its prefab and data.
        private const string LullScene = @"{ ""name"": ""LullScene"", ""components"": [ { ""type"": ""Vellezo.Rlcs.Lull.LullInitializer"", ""fields"": {
            ""shopGenerator"": ""Lull/Shop/ShopGenerator"", ""turnInitLengthData"": ""Lull/TurnInitLengthData"",
            ""extraPatrolInitData"": ""Lull/ExtraDutyInitData"", ""randomHappeningSelector"": ""Lull/Happenings/RandomHappeningSelector"",
            ""foragingHappeningSelector"": ""Lull/Happenings/ForagingHappeningSelector"",
            ""traitBasedHappeningSelector"": ""Lull/Happenings/TraitBasedHappeningSelector"",
            ""opinionIncidentSelector"": ""Lull/Happenings/OpinionIncidentSelector"", ""lullPartNumber"": ""II"",
            ""nextBattleInterludeScene"": { ""m_SceneName"": ""Battle"" }, ""lullPrefab"": ""Lull/LullInitGateway"" } } ] }";

        protected GameObject boot;
        protected GameObject lull;
        protected IPlayer player;

        // The game started, then the lull scene loaded (Unity opens its objects), with randomness seeded.
        protected GameObject OpenLull(int seed)
        {
            boot = StartGame();
            player = PlayerLocator.GetPlayer();
            SceneManager.sceneLoaded += (scene, mode) =>
            {
                if (scene.name == "Lull")
                {
                    lull = Host.CreateObject(LullScene);
                }
            };
            Random.InitState(seed);
            GameManagementLocator.SceneChanger.LoadScene("Lull");
            Assert.True(Host.RunUntil(() => SceneManager.GetActiveScene().name == "Lull"
                && !InputListenerTrackerLocator.Tracker.IsListeningDisabled, 200));
            return lull;
        }

        protected TurnRunner Turns => Find<TurnRunner>(lull, "Turns");

        protected SavedTurnRunner TurnState => Turns.GetSaveData();

        // A left click of the player: nothing happens on a button that is inactive or not interactable.
        protected static void Click(Button button)
        {
            button.OnPointerClick(new PointerEventData(null) { button = PointerEventData.InputButton.Left });
        }

        protected void Click(string button)
        {
            Click(Find<Button>(lull, button));
        }

        protected static void RightClick(Component row)
        {
            row.GetComponent<Vellezo.Rlcs.Common.UI.RightClickButton>().OnPointerClick(new PointerEventData(null) { button = PointerEventData.InputButton.Right });
        }

        // The alert on screen, or null.
        protected string Alert => Find<Transform>(boot, "AlertPanel").gameObject.activeInHierarchy ? Find<Text>(boot, "AlertText").text : null;

        // Reads every queued alert, clicking continue on each (which runs its action).
        protected List<string> ReadAlerts()
        {
            var alerts = new List<string>();
            while (Alert != null)
            {
                alerts.Add(Alert);
                Click(Find<Button>(boot, "AlertContinue"));
            }
            return alerts;
        }

        // The live components of that type (none of the game's objects is tagged).
        protected static IEnumerable<T> Live<T>() where T : Component
        {
            return GameObject.FindGameObjectsWithTag("Untagged").Select(go => go.GetComponent<T>()).Where(c => c != null);
        }

        // The modal confirm on screen: its answer.
        protected static void Confirm(bool yes)
        {
            GameObject modal = Live<Vellezo.Rlcs.Common.UI.ModalConfirm>().Single().gameObject;
            Click(Find<Button>(modal, yes ? "Yes" : "No"));
            Host.Step();
        }

        [Fact]
        public void LullSetUpRollsItsTurnsAndAllocatesHappeningsAndForaging()
        {
            OpenLull(7);

            SavedTurnRunner turns = TurnState;
            Assert.InRange(turns.TotalTurns, 8, 10);
            Assert.Equal(turns.TotalTurns, turns.RemainingTurns);
            Assert.Contains(3, turns.RandomHappeningAllocatedTurns);
            Assert.InRange(turns.RandomHappeningAllocatedTurns.Length, 2, 3);
            Assert.All(turns.RandomHappeningAllocatedTurns, t => Assert.InRange(t, 2, turns.TotalTurns - 1));
            int foraging = Assert.Single(turns.ForagingAllocatedTurns);
            Assert.InRange(foraging, 2, 5);
            Assert.DoesNotContain(foraging, turns.RandomHappeningAllocatedTurns);
            Assert.Equal(turns.TotalTurns, Find<Slider>(lull, "TurnSlider").value);
            Assert.False(Find<Button>(lull, "BtnMoveOn").gameObject.activeSelf);
            Assert.True(Find<Transform>(lull, "MainBoard").gameObject.activeSelf);
            Assert.Equal("Lull.Title II", Find<Text>(lull, "Title").text);
            Assert.True(Host.RunUntil(() => Find<CanvasGroup>(lull, "Title").alpha == 1f, 60));
            Assert.True(Host.RunUntil(() => Find<CanvasGroup>(lull, "Title").alpha == 0f, 150));
            Assert.Empty(Host.Errors);
        }

        [Fact]
        public void SpendingTurnsPaysWagesHealsRunsIncidentsAndHappeningsUntilTimeIsOver()
        {
            OpenLull(11);
            player.Stats.Health -= 30;
            player.PlayerOpinions.Commander.Score = Vellezo.Rlcs.Characters.Relationships.Opinion.Max;
            int wealth = player.Money.Wealth;
            int wage = player.Money.CalculateWage(player.Rank.PayMultiplier, 0.5f);
            int total = TurnState.TotalTurns;
            var alertsOfTurn = new Dictionary<int, List<string>>();
            var conversationOfTurn = new Dictionary<int, string>();

            for (int turn = 1; turn <= total; turn++)
            {
                int health = player.Stats.Health;
                Turns.SpendTurns();
                alertsOfTurn[turn] = ReadAlerts();
                conversationOfTurn[turn] = DialogueManager.isConversationActive ? DialogueManager.lastConversationStarted : null;
                DialogueManager.StopConversation();
                Assert.Equal(total - turn, TurnState.RemainingTurns);
                if (turn < total)
                {
                    Assert.Equal(total - turn, Find<Slider>(lull, "TurnSlider").value);
                }
                if (turn == 1)
                {
                    Assert.Equal(health + 10, player.Stats.Health);
                    Assert.Contains(alertsOfTurn[1], a => a.StartsWith("Lull.Recovery"));
                }
            }

            Assert.Equal(wealth + 2 * wage, player.Money.Wealth);
            Assert.Contains(alertsOfTurn[4], a => a.Contains("Your pay: " + wage + " denarii."));
            Assert.Contains(alertsOfTurn[8], a => a.Contains("Your pay: " + wage + " denarii."));
            Assert.Contains("Lull.Happening", alertsOfTurn[3]);
            Assert.Equal("Lull/Recruits", conversationOfTurn[3]);
            Assert.False(player.UsedHappenings.IsEligible("Lull/Recruits"));
            foreach (int turn in TurnState.RandomHappeningAllocatedTurns.Where(t => t != 3))
            {
                Assert.Contains("Lull.Happening", alertsOfTurn[turn]);
                Assert.StartsWith("Lull/", conversationOfTurn[turn]);
            }
            Assert.Contains(alertsOfTurn.Values.SelectMany(a => a), a => a.StartsWith("Lull.Incident.CommanderPraise"));
            Assert.Equal(player.Stats.MaxHealth, player.Stats.Health);
            Assert.Equal("Lull.OutOfTurns", alertsOfTurn[total].Last());
            Assert.True(Turns.IsTimeOver);
            Assert.Empty(Host.Errors);
        }
    }
}
