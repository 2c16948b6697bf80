/*
 * Sale tab for the leggings slot. It hands the inventory's Leggings slot to the shared
 * ArmorSaleTab helpers for the worn piece and the stash.
 */
namespace Vellezo.Rlcs.Lull.Shop.Tabs {
  using System.Collections.Generic;
  using Vellezo.Rlcs.Inventory;
  using Vellezo.Rlcs.Inventory.UI.Items;

  public class LeggingsArmorSaleTab : ArmorSaleTab {
    public override IItemWrapper GetEquippedItem(CharInventory inventory) {
      return GetEquippedItem(inventory.Leggings);
    }
    public override IEnumerable<IItemWrapper> GetStash(CharInventory inventory) {
      return GetStash(inventory.Leggings);
    }
  }
}
