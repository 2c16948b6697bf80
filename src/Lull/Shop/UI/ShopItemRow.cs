/*
 * Shop variant of an item row that also shows a price as plain integer text.
 */
namespace Vellezo.Rlcs.Lull.Shop.UI {
  using UnityEngine;
  using UnityEngine.UI;
  using Vellezo.Rlcs.Inventory.UI;

  public class ShopItemRow : ItemRow {
    [SerializeField] private Text txtPrice;

    public void SetPrice(int price) {
      txtPrice.text = price.ToString();
    }

    #region Unity methods
    protected override void OnValidate() {
      base.OnValidate();
    }
    #endregion
  }
}
