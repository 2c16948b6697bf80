/*
 * Sale tab for the held weapon and the weapon stash, wrapping each weapon in a WeaponWrapper with
 * labelled details. Unlike the armor tabs it reports ReplaceEquipped as true. It also picks
 * between two confirm configurations when the equipped weapon is sold, using the no-backup one
 * when there is no backup or nothing else is left.
 */
namespace Vellezo.Rlcs.Lull.Shop.Tabs {
  using System.Collections.Generic;
  using UnityEngine;
  using Vellezo.Rlcs.Common.Confirms;
  using Vellezo.Rlcs.Equipment.Weapons;
  using Vellezo.Rlcs.Inventory;
  using Vellezo.Rlcs.Inventory.UI;
  using Vellezo.Rlcs.Inventory.UI.Items;
  using Vellezo.Rlcs.Lull.Shop.UI;

  public class WeaponSaleTab : SaleTab {
    [SerializeField]
    [Tooltip("Configuration data for the confirm to show when selling the equipped weapon and there's no backup weapon")]
    private ConfirmData noBackupOnSaleConfirmData;

    [Space(10)]
    [SerializeField]
    private WeaponDetailsLabelSet labels;

    public override bool ReplaceEquipped { get { return true; } }

    public override IItemWrapper GetEquippedItem(CharInventory inventory) {
      return MakeWrapper(inventory.Weapon.HeldWeapon);
    }
    /// <summary>
    /// Builds a fresh list on each call, one wrapper per stashed weapon, in stash order.
    /// </summary>
    public override IEnumerable<IItemWrapper> GetStash(CharInventory inventory) {
      var list = new List<IItemWrapper>();
      foreach (var w in inventory.Weapon.Stash.GetItems()) {
        list.Add(MakeWrapper(w));
      }
      return list;
    }

    public override IItemRowRightClickHandler MakeEquippedOnSaleHandler(
        SellingItemList sellingItemList, bool noBackup) {
      // noBackup only chooses which confirm data the modal shows; both paths still confirm before
      // selling.
      if (noBackup) {
        return new SellEquippedRowRightClickHandler(
          modalConfirmFactory, noBackupOnSaleConfirmData, sellingItemList);
      }
      return new SellEquippedRowRightClickHandler(
          modalConfirmFactory, equippedOnSaleConfirmData, sellingItemList);
    }
    /// <summary>
    /// With nothing left, selling is handled like selling the equipped weapon with no backup, so it
    /// shows the no-backup confirm.
    /// </summary>
    public override IItemRowRightClickHandler MakeNoLeftOnSaleHandler(
        SellingItemList sellingItemList) {
      return MakeEquippedOnSaleHandler(sellingItemList, true);
    }

    private IItemWrapper MakeWrapper(IWeapon weapon) {
      var wrapper = new WeaponWrapper(weapon, new WeaponDetailsWriter(weapon, labels));
      return wrapper;
    }
    protected override void OnValidate() {
      base.OnValidate();
    }
  }
}
