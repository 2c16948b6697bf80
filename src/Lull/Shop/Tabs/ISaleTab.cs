/*
 * Describes one shop selling tab. It gets the equipped item and the stash from a character
 * inventory and says whether a sale replaces the equipped item. It builds right-click sale
 * handlers for a SellingItemList, including one for equipped items that takes a no-backup flag.
 */
using Vellezo.Rlcs.Inventory;
using Vellezo.Rlcs.Inventory.UI.Items;
using Vellezo.Rlcs.Lull.Shop.UI;
using System.Collections.Generic;

namespace Vellezo.Rlcs.Lull.Shop.Tabs
{
    public interface ISaleTab
    {
        bool ReplaceEquipped { get; }
        IItemWrapper GetEquippedItem(CharInventory inventory);
        IEnumerable<IItemWrapper> GetStash(CharInventory inventory);
        IItemRowRightClickHandler MakeEquippedOnSaleHandler(SellingItemList sellingItemList, bool noBackup);
        IItemRowRightClickHandler MakeNoLeftOnSaleHandler(SellingItemList sellingItemList);
    }
}
