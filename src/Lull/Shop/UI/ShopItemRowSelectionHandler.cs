/*
 * Wires a shop row's button so that a click shows the item's details at the inflated price. It
 * then enables the compare and buy buttons for that item.
 */
namespace Vellezo.Rlcs.Lull.Shop.UI {
  using Vellezo.Rlcs.Characters;
  using Vellezo.Rlcs.Inventory;
  using Vellezo.Rlcs.Inventory.UI.Items;
  using UnityEngine.UI;

  public class ShopItemRowSelectionHandler : IItemRowSelectionHandler {
    private ShopItemDetailsView detailsView;
    private IPriceInflater inflater;

    public ShopItemRowSelectionHandler(
        ShopItemDetailsView detailsView,
        IPriceInflater inflater) {
      this.detailsView = detailsView;
      this.inflater = inflater;
    }

    public void RegisterSelection(IItemWrapper item, Button btn) {
      // Display runs before EnableButtons so the buy check uses this item's inflated price.
      btn.onClick.AddListener(() => {
        detailsView.Display(
            item.GetDetails(),
            inflater.InflatedPrice(item.Item.Price()));
        detailsView.EnableButtons(item);
      });
    }
  }
}
