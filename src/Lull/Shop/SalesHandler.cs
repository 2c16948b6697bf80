/*
 * Builds the sell panel's item rows from what the current sale tab reports as the player's
 * equipped item and stash, and keeps those rows in step with the selling list. LoadSaleTab stores
 * the tab and calls ReloadItems, which re-reads the inventory and calls MakeRows. Putting items on
 * sale or taking them off only rebuilds the rows, while a completed sale also reloads the items
 * and re-raises ItemsSold. A tab must be loaded before any list event fires, because MakeRows
 * calls into it. Closing can ask for confirmation, then destroys the panel and runs the after-sale
 * weapon check.
 */
using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.Combat.Looting;
using Vellezo.Rlcs.Common.Confirms;
using Vellezo.Rlcs.Common.UI;
using Vellezo.Rlcs.Equipment.Weapons;
using Vellezo.Rlcs.Inventory;
using Vellezo.Rlcs.Inventory.CustomEvents;
using Vellezo.Rlcs.Inventory.UI;
using Vellezo.Rlcs.Inventory.UI.Items;
using Vellezo.Rlcs.Lull.Shop.Tabs;
using Vellezo.Rlcs.Lull.Shop.UI;
using Vellezo.Rlcs.Interface.Localization;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Vellezo.Rlcs.Lull.Shop
{
    /// <summary>
    /// Controls what's on sale and instantiates prefabs of items that can be sold.
    /// </summary>
    public class SalesHandler : MonoBehaviour
    {
        #region Editor fields
        [SerializeField, Tooltip("The modal window where the item details will be displayed")]
        private ItemDetailModalDisplay detailsDisplay;
        [SerializeField]
        private SellingItemList sellingItemList;

        [SerializeField]
        private SellItemRow itemRowPrefab;
        [SerializeField, Tooltip("Equipped item row will be contained here")]
        private EmptyMutableContainer equippedItemContainer;
        [SerializeField, Tooltip("Stash rows will be contained here")]
        private EmptyMutableContainer stashedItemsContainer;

        [SerializeField, Tooltip("This will validate the player status when the sales handler will close")]
        private AfterTradeValidator afterTradeValidator;
        /// <summary>
        /// Row prices come from this scrapper's ScrapValue applied to the item's full price, not
        /// from the full price itself.
        /// </summary>
        [SerializeField]
        private LootMoneyScrapper sellPriceReducer;

        [Space(10)]
        [SerializeField]
        private ModalConfirmFactory modalConfirmFactory;
        [SerializeField]
        private ConfirmData closeConfirmData;
        #endregion

        #region Properties
        /// <summary>
        /// Raised after a sale, passing through the selling list's own sender and arguments.
        /// </summary>
        public event EventHandler<InventoryEventArgs> ItemsSold;
        #endregion

        #region Private fields
        private ISaleTab saleTab;

        private IItemWrapper equippedItem;
        private List<IItemWrapper> stashedItems;
        #endregion

        #region Instance lifetime events
        private void Awake()
        {
            // Both lists are created here because ClearRows and MakeRows iterate them and would
            // fail on null.
            stashedItems = new();
            stashedRows = new();

            sellingItemList.ItemsOnSale += SellingItemList_ItemsOnSale;
            sellingItemList.ItemsTakenOffSale += SellingItemList_ItemsTakenOffSale;
            sellingItemList.ItemsSold += SellingItemList_ItemsSold;
        }

        private void SellingItemList_ItemsSold(object sender, InventoryEventArgs e)
        {
            // Items are re-read from the tab and the rows rebuilt before ItemsSold is re-raised,
            // so listeners see the panel already updated.
            ReloadItems();
            ItemsSold?.Invoke(sender, e);
        }

        private void SellingItemList_ItemsTakenOffSale(object sender, InventoryEventArgs e)
        {
            MakeRows();
        }

        private void SellingItemList_ItemsOnSale(object sender, InventoryEventArgs e)
        {
            MakeRows();
        }
        #endregion

        #region Public methods
        /// <summary>
        /// Specifies the tab handler to fetch tradables from.
        /// </summary>
        /// <param name="saleTab">The tab with items.</param>
        public void LoadSaleTab(ISaleTab saleTab)
        {
            this.saleTab = saleTab;
            ReloadItems();
        }

        /// <summary>
        /// Tries to close the sales panel. Displays a confirm window if there are items on sale.
        /// </summary>
        public void Close()
        {
            // The confirm appears only when something is still on sale and this confirm has not
            // been stopped; otherwise the panel exits at once.
            if (sellingItemList.HasItemsOnSale && !modalConfirmFactory.IsConfirmStopped(closeConfirmData))
            {
                ConfirmInitializer confirmInitializer = new(closeConfirmData)
                {
                    OkAction = new(Exit)
                };
                modalConfirmFactory.MakeModalConfirm(confirmInitializer);
            }
            else
            {
                Exit();
            }
        }
        #endregion

        /// <summary>
        /// Makes UI rows for displaying items to trade.
        /// </summary>
        private void MakeRows()
        {
            // Old rows are destroyed first so each rebuild starts from an empty panel instead of
            // adding duplicate rows.
            ClearRows();
            var rowSelectionHandler = new ModalDisplayItemRowSelectionHandler(detailsDisplay);
            IItemRowRightClickHandler equippedRowRightClickHandler;
            // This is a lazy query, so each Count and the foreach below re-run IsOnSale against
            // the list.
            IEnumerable<IItemWrapper> stashedUnsoldItems = stashedItems.Where(si => !sellingItemList.IsOnSale(si));

            #region Handling last item on sale
            bool equippedUnsold = equippedItem != null && equippedItem.IsReal && !sellingItemList.IsOnSale(equippedItem);
            #region Logic to prevent the last item to be left on sale
            // When there is no real, unsold equipped item and exactly one stashed item is unsold,
            // the stashed rows get the tab's no-left-on-sale handler. For example, with the
            // equipped item already on sale and a single stashed item left, that last row uses it.
            if (!equippedUnsold && stashedUnsoldItems.Count() == 1)
            {
                equippedRowRightClickHandler = saleTab.MakeNoLeftOnSaleHandler(sellingItemList); 
            }
            else
            {
                equippedRowRightClickHandler = new SellItemRowRightClickHandler(sellingItemList);
            }
            #endregion
            #endregion

            #region Handling stashed items on sale
            foreach (IItemWrapper stashedItem in stashedUnsoldItems)
            {
                SellItemRow row = MakeRow(stashedItem, stashedItemsContainer.ContainerTransform);
                row.RegisterOnDisplay(stashedItem, rowSelectionHandler);
                row.RegisterRightClick(stashedItem, equippedRowRightClickHandler);
                stashedRows.Add(row);
            }
            stashedItemsContainer.SetAppearance(stashedUnsoldItems.Count() == 0);
            #endregion

            #region Handling equipped item sale
            if (equippedUnsold)
            {
                equippedRow = MakeRow(equippedItem, equippedItemContainer.ContainerTransform);
                equippedRow.RegisterOnDisplay(equippedItem, rowSelectionHandler);
                // This must follow the stashed loop, since stashedRows.Count == 0 tells the tab
                // whether any stashed row exists beside the equipped one.
                IItemRowRightClickHandler handler = saleTab.MakeEquippedOnSaleHandler(sellingItemList, stashedRows.Count == 0);
                equippedRow.RegisterRightClick(equippedItem, handler);
            }
            equippedItemContainer.SetAppearance(!equippedUnsold);
            #endregion
        }

        /// <summary>
        /// Builds one row under the given container, showing the item's display name, its image and
        /// its scrap-reduced price; callers attach the selection and right-click handlers
        /// afterwards.
        /// </summary>
        private SellItemRow MakeRow(IItemWrapper item, RectTransform parent)
        {
            SellItemRow row = Instantiate(itemRowPrefab, parent);
            row.SetName(item.Item.DisplayName());
            item.PublishImage(row.Picture);
            row.SetPrice(sellPriceReducer.ScrapValue(item.Item.Price()));
            return row;
        }

        private void ReloadItems()
        {
            CharInventory playerInventory = PlayerLocator.GetPlayer().Inventory;
            // The equipped item may come back null, which MakeRows checks before treating the item
            // as unsold.
            equippedItem = saleTab.GetEquippedItem(playerInventory);
            // The list is cleared before refilling so repeated reloads do not stack the stash
            // twice.
            stashedItems.Clear();
            stashedItems.AddRange(saleTab.GetStash(playerInventory));

            MakeRows();
        }

        #region Rows display
        private List<SellItemRow> stashedRows;
        private SellItemRow equippedRow;

        private void ClearRows()
        {
            foreach (SellItemRow row in stashedRows)
            {
                Destroy(row.gameObject);
            }
            stashedRows.Clear();

            if (equippedRow != null)
            {
                Destroy(equippedRow.gameObject);
                // Reset to null so the next clear does not try to destroy the same row again.
                equippedRow = null;
            }
        }
        #endregion

        private void Exit()
        {
            // Unity defers Destroy to the end of the frame, so the validator call below still
            // runs.
            Destroy(gameObject);
            afterTradeValidator.AfterSale(PlayerLocator.GetPlayer().Inventory, TranslationLocator.Translator);
        }

        private void OnValidate()
        {
        }
    }
}
