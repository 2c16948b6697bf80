/*
 * Reacts to the forager's moves. The first tile reported costs no time, while each later move
 * spends that tile's movement cost, stops early if no time is left, and otherwise checks for an
 * ambush. It then refreshes the tile panel and offers collect and opportunity buttons. Supplies
 * can be collected from the button, through a settlement happening, or by a percentage request
 * from ForagingData, and every path removes that share from the tile and adds it to the gathered
 * supplies. InitAmbushPicker has to be called before the first move between tiles.
 */
using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.Foraging.Ambushes;
using Vellezo.Rlcs.Foraging.CustomEventArgs;
using Vellezo.Rlcs.Foraging.Movement;
using Vellezo.Rlcs.Foraging.Opportunities;
using Vellezo.Rlcs.Foraging.SettlementHappenings;
using Vellezo.Rlcs.Foraging.UI;
using Vellezo.Rlcs.Interface.Localization;
using Vellezo.Rlcs.Lull.Happenings;
using Vellezo.Rlcs.Management.Alerts;
using Vellezo.Rlcs.Rng;
using System;
using UnityEngine;
using UnityEngine.Events;

namespace Vellezo.Rlcs.Foraging
{
    /// <summary>
    /// Processes the tile the forager moves to: time spent, ambushes, supplies to collect, opportunities.
    /// </summary>
    public class CurrentTileProcessor : MonoBehaviour
    {
        [SerializeField]
        private ForagingMover foragingMover;

        [SerializeField]
        private ForagingData foragingData;

        [SerializeField]
        private TileInfo tileInfo;

        [SerializeField]
        private SettlementProcessor settlementProcessor;

        [SerializeField]
        private WarningSet warningSet;

        private AmbushPicker ambushPicker;
        private Tile currentTile;

        public void InitAmbushPicker(AmbushPicker picker)
        {
            ambushPicker = picker;
        }

        public void InitSettlementHappeningPicker(SettlementHappeningPicker picker, IUsedHappenings usedHappenings)
        {
            settlementProcessor.InitPicker(picker, usedHappenings);
        }

        private void Awake()
        {
            foragingMover.MovedToTile += ForagingMover_MovedToTile;
            foragingMover.InvalidMovement += ForagingMover_InvalidMovement;
            foragingData.CollectRequest += ForagingData_CollectRequest;
        }

        private void OnDestroy()
        {
            foragingMover.MovedToTile -= ForagingMover_MovedToTile;
            foragingMover.InvalidMovement -= ForagingMover_InvalidMovement;
            foragingData.CollectRequest -= ForagingData_CollectRequest;
        }

        private void ForagingMover_MovedToTile(object sender, ForageMovementEventArgs e)
        {
            // Only the very first event has no current tile, which marks the initial placement
            // rather than a move.
            bool movedFromAnotherTile = currentTile != null;
            currentTile = e.CurrentTile;

            if (movedFromAnotherTile)
            {
                foragingData.ConsumeTime(currentTile.MovementCost);
                // Once time runs out, no ambush is checked and the tile panel and buttons are not
                // refreshed for this tile.
                if (foragingData.RemainingTime <= 0) { return; }
                CheckAmbush();
            }

            tileInfo.SetTileType(currentTile.GetLocalizedName());
            tileInfo.SetMovementCost(currentTile.MovementCost);
            tileInfo.SetAmbushChance(currentTile.AmbushRisk);
            tileInfo.SetAvailableSupplies(currentTile.Supplies);
            DisplayCollect();
            DisplayOpportunity();
        }

        private void ForagingMover_InvalidMovement(object sender, EventArgs e)
        {
            AlertDispatcher.Dispatch(warningSet.GetInvalidMovementText());
        }

        private void ForagingData_CollectRequest(object sender, CollectRequestEventArgs e)
        {
            CollectFromCurrentTile(e.Percentage);
        }

        private void CheckAmbush()
        {
            // No roll happens during the cooldown. The cooldown goes down on every move that does
            // not start an ambush, including the moves spent waiting it out.
            if (!foragingData.IsAmbushStillInCooldown && ambushPicker.CheckAmbush(currentTile.AmbushRisk))
            {
                foragingData.CooldownAfterAmbush();
                AlertDispatcher.Dispatch(warningSet.GetAmbushText(), ambushPicker.PlayAmbush);
            }
            else
            {
                foragingData.DecreaseAmbushCooldown();
            }
        }

        private void DisplayCollect()
        {
            if (currentTile.Supplies <= 0)
            {
                tileInfo.HideCollectButton();
                return;
            }

            // The cost is computed when the button is built, so it reflects the player's
            // attributes on arrival, not at the moment of the click.
            float cost = foragingData.GetCollectTimeCost(PlayerLocator.GetPlayer().Attributes);
            UnityAction collectAction = () => CollectFromCurrentTile(1f);
            if (settlementProcessor.HasSettlementHappening(currentTile))
            {
                // On a tile with a settlement happening, SettlementProcessor wraps the plain
                // collect action, and that wrapper decides what a click does.
                collectAction = settlementProcessor.GetAction(collectAction);
            }
            tileInfo.SetCollectButton(() => Collect(collectAction, cost), cost);
        }

        /// <summary>
        /// Collects from the current tile (or plays its settlement happening) and spends the collect time.
        /// </summary>
        private void Collect(UnityAction collectAction, float cost)
        {
            tileInfo.HideCollectButton();
            // This check is separate from the happening check, so collecting at a settlement is
            // recorded whether or not a happening applies.
            if (settlementProcessor.IsSettlement(currentTile))
            {
                foragingData.CollectedFromSettlement();
            }
            collectAction();
            foragingData.ConsumeTime(cost);
        }

        private void CollectFromCurrentTile(float percentage)
        {
            // A percentage of 1 takes all of Supplies and sets SupplyLevel to 0. A percentage of
            // 0.25 takes a quarter and leaves SupplyLevel at 75% of its value.
            float collected = currentTile.Supplies * percentage;
            currentTile.SupplyLevel *= 1 - percentage;
            foragingData.AddSupplies(collected, PlayerLocator.GetPlayer().Attributes);
            tileInfo.SetAvailableSupplies(currentTile.Supplies);
        }

        private void DisplayOpportunity()
        {
            Opportunity opportunity = currentTile.Opportunity;
            bool suppliesFull = foragingData.GatheredSupplies >= foragingData.SuppliesGoal;

            // The opportunity is hidden when there is none, when it skips on full supplies and the
            // goal is reached, or when the reveal check fails. Revealed is only called if the
            // first two conditions do not already hide it.
            if (opportunity == null || (opportunity.SkipOnFullSupplies && suppliesFull)
                || !opportunity.Revealed(PlayerLocator.GetPlayer(), RandomLocator.RandomGenerator))
            {
                tileInfo.HideOpportunityButton();
                return;
            }

            // Copying the tile into a local keeps the click bound to this tile, even if
            // currentTile has moved on by the time the button is clicked.
            Tile tile = currentTile;
            tileInfo.SetOpportunityButton(() =>
            {
                // The tile's opportunity is cleared before it runs, so it is not offered again on
                // a later visit.
                tile.Opportunity = null;
                tileInfo.HideOpportunityButton();
                opportunity.Run();
            }, opportunity.GetCommandName(TranslationLocator.Translator), opportunity.TimeCost);
        }
    }
}
