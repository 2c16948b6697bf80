/*
 * Shared base for armor sale tabs. Subclasses choose an ArmorSlot, and this class wraps the worn
 * piece and each stashed piece in an ArmorWrapper. Each wrapper gets a details writer that uses
 * the shared labels.
 */
namespace Vellezo.Rlcs.Lull.Shop.Tabs {
  using System.Collections.Generic;
  using Vellezo.Rlcs.Inventory;
  using Vellezo.Rlcs.Inventory.Slots;
  using Vellezo.Rlcs.Inventory.UI;
  using Vellezo.Rlcs.Inventory.UI.Items;
  using Vellezo.Rlcs.Equipment.Armors;
  using Vellezo.Rlcs.Lull.Shop.UI;
  using UnityEngine;

  public abstract class ArmorSaleTab : SaleTab {
    [Space(10)]
    [SerializeField]
    private ArmorDetailsLabelSet labels;

    /// <summary>
    /// noBackup plays no part for armor: selling the worn piece uses the general equipped-sale
    /// confirm.
    /// </summary>
    public override IItemRowRightClickHandler MakeEquippedOnSaleHandler(
        SellingItemList sellingItemList, bool noBackup) {
      return new SellEquippedRowRightClickHandler(
          modalConfirmFactory, equippedOnSaleConfirmData, sellingItemList);
    }
    /// <summary>
    /// No confirm here; right-clicking puts the item straight onto the sale list.
    /// </summary>
    public override IItemRowRightClickHandler MakeNoLeftOnSaleHandler(SellingItemList sellingItemList) {
      return new SellItemRowRightClickHandler(sellingItemList);
    }

    protected IItemWrapper GetEquippedItem(ArmorSlot slot) {
      return MakeWrapper(slot.WornItem);
    }
    /// <summary>
    /// Builds a fresh list on each call, one wrapper per stashed piece, in stash order.
    /// </summary>
    protected IEnumerable<IItemWrapper> GetStash(ArmorSlot slot) {
      var list = new List<IItemWrapper>();
      foreach (var a in slot.Stash.GetItems()) {
        list.Add(MakeWrapper(a));
      }
      return list;
    }

    private IItemWrapper MakeWrapper(Armor armor) {
      // An empty slot yields null, so GetEquippedItem returns null when nothing is worn.
      if (armor == null) {
        return null;
      }
      var wrapper = new ArmorWrapper(armor, new ArmorDetailsWriter(armor, labels));
      return wrapper;
    }
    protected override void OnValidate() {
      base.OnValidate();
    }
  }
}
