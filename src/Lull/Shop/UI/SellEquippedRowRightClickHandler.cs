using Vellezo.Rlcs.Common.Confirms;
using Vellezo.Rlcs.Common.UI;
using Vellezo.Rlcs.Inventory.UI.Items;
using UnityEngine.Events;

namespace Vellezo.Rlcs.Lull.Shop.UI {
  /// <summary>
  /// Handler for right clicking on a sale row for an equipped item.
  /// Right clicking on this type of sale item row will show a confirm before the item is put on sale.
  /// </summary>
  public class SellEquippedRowRightClickHandler : IItemRowRightClickHandler {
    
    private SellingItemList sellingItemList;
    private ModalConfirmFactory modalConfirmFactory;
    private ConfirmData confirmData;
    
    public SellEquippedRowRightClickHandler(ModalConfirmFactory modalConfirmFactory, ConfirmData confirmData, 
        SellingItemList sellingItemList) {
      this.modalConfirmFactory = modalConfirmFactory;
      this.confirmData = confirmData;
      this.sellingItemList = sellingItemList;
    }
    
    /// <summary>
    /// Each row's action captures its own item, so the confirm's OK button sells the row that was
    /// clicked.
    /// </summary>
    public void RegisterRightClick(IItemWrapper item, RightClickButton btn) {
      btn.SetRightClickAction(() => {
        // If this confirm has been stopped, the item goes on sale at once. Otherwise only OK puts
        // it on sale, and dismissing leaves it unsold.
        if(!modalConfirmFactory.IsConfirmStopped(confirmData)) {
          ConfirmInitializer confirmInit = new ConfirmInitializer(confirmData);
          confirmInit.OkAction = delegate {
            sellingItemList.PutItemOnSale(item);
          };
          modalConfirmFactory.MakeModalConfirm(confirmInit);
        } else {
          sellingItemList.PutItemOnSale(item);
        }
      });
    }
  }
}
