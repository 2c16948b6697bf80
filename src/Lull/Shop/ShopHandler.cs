/*
 * Holds the current shop stock and keeps its on-screen rows in step with it. A search spends one
 * turn, fills the stock through the ShopGenerator set by InitShop, and publishes it. Publishing
 * rebuilds every row with charisma-inflated prices and raises ShopRepublished. Purchases from the
 * details view remove items from the stock. Items sold through a sale screen opened by GoToSell
 * are added to it, and both paths republish. When a turn is consumed, the trade closes: the
 * after-trade validator runs, then the stock and rows are cleared. Awake creates the lists, so
 * AddItem, RemoveItem and the searches need it to have run.
 */
using System;
using System.Collections.Generic;
using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.Characters.Trackers;
using Vellezo.Rlcs.Inventory.CustomEvents;
using Vellezo.Rlcs.Inventory.UI;
using Vellezo.Rlcs.Inventory.UI.Items;
using Vellezo.Rlcs.Lull.Shop.UI;
using Vellezo.Rlcs.Lull.Turns;
using Vellezo.Rlcs.Lull.UI;
using Vellezo.Rlcs.Rng;
using UnityEngine;

namespace Vellezo.Rlcs.Lull.Shop {

  public class ShopHandler : MonoBehaviour {
    [SerializeField]
    private PriceInflater priceInflater;
    
    [SerializeField]
    [Tooltip("Detail viewer for shop items")]
    private ShopItemDetailsView detailsView;
    
    [SerializeField]
    private ShopItemRow itemRowPrefab;
    [SerializeField]
    private RectTransform shopItemsContainer;
    
    [SerializeField]
    [Tooltip("The sale screen will have this parent when created")]
    private RectTransform saleScreenContainer;
    
    [Space(10)]
    [SerializeField]
    private SalesHandler salesHandlerPrefab;
    
    [Space(10)]
    [SerializeField]
    private AfterTradeValidator afterTradeValidator;
    
    [Space(10)]
    [SerializeField]
    private TurnRunner turnRunner;
    
    public event EventHandler ShopRepublished;
    
    private ShopGenerator shopGenerator;
    
    private ICollection<IItemWrapper> shopItems;
    
    private ICollection<ItemRow> rows;
    
    public bool HasItems {
      // The null-conditional yields null before Awake has created the list, and null > 0 is false.
      // An uncreated or empty stock therefore both report no items.
      get => shopItems?.Count > 0;
    }
    
    public void InitShop(ShopGenerator shopGenerator) {
      // GenerateShop reads this generator, so InitShop has to run before the first search request.
      this.shopGenerator = shopGenerator;
    }
    
    public bool RemoveItem(IItemWrapper itemToRemove) {
      // Returns false without changing anything when the item is not in the stock.
      return shopItems.Contains(itemToRemove) && shopItems.Remove(itemToRemove);
    }
    
    public void AddItem(IItemWrapper itemToAdd) {
      shopItems.Add(itemToAdd);
    }
    
    public void RequestGenerateShop() {
      GenerateShop();
    }
    
    public void GoToSell() {
      // The sale screen is created under saleScreenContainer. Items it sells are routed back here
      // through SalesHandler_ItemsSold.
      SalesHandler salesHandler = Instantiate(salesHandlerPrefab, saleScreenContainer);
      salesHandler.ItemsSold += SalesHandler_ItemsSold;
    }
    
    public void CloseCurrentTrade() {
      // The validator runs before the stock is cleared.
      afterTradeValidator.AfterShop(PlayerLocator.GetPlayer(), Interface.Localization.TranslationLocator.Translator);
      detailsView.Reset();
      shopItems.Clear();
      ClearRows();
    }
    
    private void Awake() {
      shopItems = new List<IItemWrapper>();
      rows = new List<ItemRow>();
      detailsView.Purchase += DetailsView_Purchase;
      turnRunner.TurnConsumed += TurnRunner_TurnConsumed;
    }
    
    private void OnDestroy() {
      turnRunner.TurnConsumed -= TurnRunner_TurnConsumed;
    }
    
    private void TurnRunner_TurnConsumed(object sender, EventArgs e) {
      CloseCurrentTrade();
    }
    
    private void SalesHandler_ItemsSold(object sender, InventoryEventArgs e) {
      foreach(IItemWrapper item in e.AffectedItems) {
        shopItems.Add(item);
      }
      // Sold items join the stock and the whole list is redrawn, so they appear for purchase at
      // inflated prices.
      PublishShop();
    }
    
    private void DetailsView_Purchase(object sender, InventoryEventArgs e) {
      foreach(IItemWrapper item in e.AffectedItems) {
        shopItems.Remove(item);
      }
      detailsView.Reset();
      // The details view is reset before republishing, so it no longer shows the bought item.
      PublishShop();
    }
    
    private void ClearRows() {
      foreach(ItemRow row in rows) {
        Destroy(row.gameObject);
      }
      rows.Clear();
    }
    
    private void PublishShop() {
      ClearRows();
      // The growth coefficient is set from the player's current charisma before any price is
      // inflated. Every row in this pass therefore uses the same coefficient.
      priceInflater.SetGrowthCoefficient(PlayerLocator.GetPlayer().Attributes.Charisma);
      // One selection handler is shared by all rows of this publish, tying each row to the details
      // view and the same price inflater.
      IItemRowSelectionHandler selectionHandler = new ShopItemRowSelectionHandler(detailsView, priceInflater);
      foreach(IItemWrapper wrapper in shopItems) {
        ShopItemRow row = Instantiate(itemRowPrefab, shopItemsContainer);
        row.SetName(wrapper.Item.DisplayName());
        wrapper.PublishImage(row.Picture);
        row.SetPrice(priceInflater.InflatedPrice(wrapper.Item.Price()));
        row.RegisterOnDisplay(wrapper, selectionHandler);
        rows.Add(row);
      }
      ShopRepublished?.Invoke(this, null);
    }
    
    private void GenerateShop() {
      // The turn is spent first. If spending raises TurnConsumed, this class's CloseCurrentTrade
      // runs before the new stock is generated and published.
      turnRunner.SpendTurns(1);
      shopGenerator.GenerateShop(shopItems);
      PublishShop();
      detailsView.Reset();
      PlayerLocator.GetPlayer().ActivityTracker.NoExcerciseActivity(ActivityType.NonExercise);
    }
    
    private void OnValidate() {}
  }
}
