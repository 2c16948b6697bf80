/*
 * Keeps a running total of what the items on sale will fetch and mirrors it in a text label. Each
 * item counts at its scrap value from the price reducer, not at its listed price.
 */
namespace Vellezo.Rlcs.Lull.Shop.UI {
  using UnityEngine;
  using UnityEngine.UI;
  using Vellezo.Rlcs.Combat.Looting;
  using Vellezo.Rlcs.Inventory.UI.Items;

  public class TotalSalePrice : MonoBehaviour {
    [SerializeField] private Text totalText;
    [SerializeField] private LootMoneyScrapper sellPriceReducer;

    private int total;
    public int Total {
      get { return total; }
      private set { total = value; }
    }

    public void AddItem(IItemWrapper item) {
      Total += sellPriceReducer.ScrapValue(item.Item.Price());
      RefreshText();
    }

    public void RemoveItem(IItemWrapper item) {
      // Subtracts the scrap value of the same price, undoing an earlier AddItem for that item.
      Total -= sellPriceReducer.ScrapValue(item.Item.Price());
      RefreshText();
    }

    public void ResetTotal() {
      Total = 0;
      RefreshText();
    }

    #region Unity methods
    /// <summary>
    /// Starts from zero so the label matches the total before any item is added.
    /// </summary>
    private void Awake() {
      ResetTotal();
    }

    private void RefreshText() {
      totalText.text = Total.ToString();
    }

    private void OnValidate() {}
    #endregion
  }
}
