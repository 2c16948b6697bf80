/*
 * Keeps the list of items the player has put up for sale, their rows and the running total. Rows
 * are created under this object's transform and show the scrap value from LootMoneyScrapper, not
 * the full price. Right-clicking a row takes its item off sale. Confirming removes every item,
 * pays the total, and raises ItemsSold. Cancelling empties the list and raises ItemsTakenOffSale.
 * Each change re-evaluates the buttons and the empty placeholder.
 */
using System;
using System.Collections.Generic;
using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.Combat.Looting;
using Vellezo.Rlcs.Common.UI;
using Vellezo.Rlcs.Inventory.CustomEvents;
using Vellezo.Rlcs.Inventory.UI;
using Vellezo.Rlcs.Inventory.UI.Items;
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Rlcs.Lull.Shop.UI {
  
  public class SellingItemList : MonoBehaviour {
    [SerializeField]
    [Tooltip("The modal window where the item details will be displayed")]
    private ItemDetailModalDisplay detailsDisplay;
    [SerializeField]
    [Tooltip("Items selected for selling will be contained here")]
    private EmptyMutableContainer onSaleItemsContainer;
    [SerializeField]
    [Tooltip("The component responsible for tracking the total sale price")]
    private TotalSalePrice totalSalePrice;
    [SerializeField]
    private LootMoneyScrapper sellPriceReducer;
    
    [SerializeField]
    private SellItemRow itemRowPrefab;
    
    [SerializeField]
    private Button btnConfirm;
    [SerializeField]
    private Button btnCancel;
    
    public event EventHandler<InventoryEventArgs> ItemsOnSale;
    public event EventHandler<InventoryEventArgs> ItemsSold;
    public event EventHandler<InventoryEventArgs> ItemsTakenOffSale;
    
    private List<IItemWrapper> items;
    private List<SellItemRow> itemRows;
    
    public bool HasItemsOnSale {
      get => items.Count > 0;
    }
    
    public void PutItemOnSale(IItemWrapper item) {
      SellItemRow row = CreateRow(item);
      // Duplicates are detected by the underlying Item, not the wrapper, so two wrappers of one
      // item count as the same.
      bool existsInList = items.Exists(i => i.Item == item.Item);
      if(existsInList) {
        // The row was built before the check, so a duplicate's row is destroyed again and nothing
        // else changes.
        Debug.LogError("Error: duplicate item on sale: " + item.Item.DisplayName());
        Destroy(row.gameObject);
      }
      else {
        items.Add(item);
        totalSalePrice.AddItem(item);
        itemRows.Add(row);
        ItemsOnSale?.Invoke(this, new InventoryEventArgs(new IItemWrapper[] { item }));
      }
      UpdateSellPanelState();
    }
    
    public void RemoveItemFromSale(IItemWrapper item) {
      // The item must be on sale: FindIndex returns -1 otherwise, and RemoveAt then throws
      // ArgumentOutOfRangeException. The item is matched by Item, like in PutItemOnSale.
      items.RemoveAt(items.FindIndex(i => i.Item == item.Item));
      totalSalePrice.RemoveItem(item);
      // All rows are rebuilt from the remaining items rather than finding the single row to
      // destroy.
      RemakeRows();
      ItemsTakenOffSale?.Invoke(this, new InventoryEventArgs(new IItemWrapper[] { item }));
      UpdateSellPanelState();
    }
    
    public bool IsOnSale(IItemWrapper item) {
      return items.Exists(i => i.Item == item.Item);
    }
    
    public void ClearAll() {
      List<IItemWrapper> soldItems = new List<IItemWrapper>();
      // The items are copied before the list is cleared so the event can still report them.
      // Despite the variable name, this path raises ItemsTakenOffSale, not ItemsSold.
      soldItems.AddRange(items);
      items.Clear();
      totalSalePrice.ResetTotal();
      RemakeRows();
      ItemsTakenOffSale?.Invoke(this, new InventoryEventArgs(soldItems));
      UpdateSellPanelState();
    }
    
    private void Awake() {
      items = new List<IItemWrapper>();
      itemRows = new List<SellItemRow>();
      UpdateSellPanelState();
      // The buttons are disabled in the panel update above until something is put on sale.
      btnCancel.onClick.AddListener(ClearAll);
      btnConfirm.onClick.AddListener(SellAll);
    }
    
    private void SellAll() {
      List<IItemWrapper> soldItems = new List<IItemWrapper>();
      foreach(IItemWrapper item in items) {
        soldItems.Add(item);
        // Each item is removed through its wrapper while the list is still intact. The list itself
        // is cleared only after the loop.
        item.RemoveItem();
      }
      items.Clear();
      RemakeRows();
      // The total is paid before ResetTotal. Swapping these two steps would pay the reset value
      // instead.
      PlayerLocator.GetPlayer().Money.ChangeMoney(totalSalePrice.Total);
      totalSalePrice.ResetTotal();
      // Listeners receive every sold item in one event, for example the shop adding them to its
      // stock.
      ItemsSold?.Invoke(this, new InventoryEventArgs(soldItems));
      UpdateSellPanelState();
    }
    
    private void RemakeRows() {
      foreach(SellItemRow row in itemRows) {
        Destroy(row.gameObject);
      }
      itemRows.Clear();
      foreach(IItemWrapper item in items) {
        itemRows.Add(CreateRow(item));
      }
    }
    
    private SellItemRow CreateRow(IItemWrapper item) {
      // Each row gets fresh handlers. Left click shows details in the modal, and right click calls
      // back into this list to take the item off sale.
      IItemRowSelectionHandler displayRowSelectionHandler = new ModalDisplayItemRowSelectionHandler(detailsDisplay);
      IItemRowRightClickHandler unsellRightClickHandler = new UnsellItemRowRightClickHandler(this);
      SellItemRow row = Instantiate(itemRowPrefab, transform);
      row.SetName(item.Item.DisplayName());
      item.PublishImage(row.Picture);
      row.SetPrice(sellPriceReducer.ScrapValue(item.Item.Price()));
      row.RegisterOnDisplay(item, displayRowSelectionHandler);
      row.RegisterRightClick(item, unsellRightClickHandler);
      return row;
    }
    
    private void UpdateSellPanelState() {
      // Confirm and cancel are usable only while something is on sale, and the empty placeholder
      // shows exactly when nothing is.
      if(HasItemsOnSale) {
        btnConfirm.interactable = true;
        btnCancel.interactable = true;
        onSaleItemsContainer.SetAppearance(false);
      }
      else {
        btnConfirm.interactable = false;
        btnCancel.interactable = false;
        onSaleItemsContainer.SetAppearance(true);
      }
    }
    
    private void OnValidate() {}
  }
}
