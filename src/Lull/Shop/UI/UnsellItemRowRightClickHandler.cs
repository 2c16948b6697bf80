/*
 * Right-click handler for rows on the sale list: right-clicking a row takes its item off the sale,
 * with no confirm.
 */
namespace Vellezo.Rlcs.Lull.Shop.UI {
  using Inventory.UI.Items;
  using Vellezo.Rlcs.Common.UI;

  public class UnsellItemRowRightClickHandler : IItemRowRightClickHandler {
    private SellingItemList sellingItemList;

    public UnsellItemRowRightClickHandler(SellingItemList sellingItemList) {
      this.sellingItemList = sellingItemList;
    }

    public void RegisterRightClick(IItemWrapper item, RightClickButton btn) {
      btn.SetRightClickAction(() => {
        sellingItemList.RemoveItemFromSale(item);
      });
    }
  }
}
