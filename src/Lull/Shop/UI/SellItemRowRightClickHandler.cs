using Vellezo.Rlcs.Common.UI;
using Vellezo.Rlcs.Inventory.UI.Items;

namespace Vellezo.Rlcs.Lull.Shop.UI {
  /// <summary>
  /// Handler for right clicking on a row of an item that can be sold.
  /// This will result in the item being put on sale.
  /// </summary>
  public class SellItemRowRightClickHandler : IItemRowRightClickHandler {
    
    private SellingItemList sellingItemList;
    
    public SellItemRowRightClickHandler(SellingItemList sellingItemList) {
      this.sellingItemList = sellingItemList;
    }
    
    public void RegisterRightClick(IItemWrapper item, RightClickButton btn) {
      // The lambda captures this item, so each button puts on sale exactly the item it was
      // registered with.
      btn.SetRightClickAction(() => sellingItemList.PutItemOnSale(item));
    }
  }
}
