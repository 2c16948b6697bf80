using Vellezo.Rlcs.Common.UI;
using Vellezo.Rlcs.Inventory.UI.Items;
using UnityEngine;

namespace Vellezo.Rlcs.Lull.Shop.UI {
  /// <summary>
  /// Item row for the selling screen; supports right click to unsell as well as left click to view item details.
  /// </summary>
  public class SellItemRow : ShopItemRow {
    
    [SerializeField]
    private RightClickButton rightClickButton;
    
    /// <summary>
    /// The handler decides what a right click does; this row only supplies its button.
    /// </summary>
    public void RegisterRightClick(IItemWrapper item, IItemRowRightClickHandler rowSelectionHandler) {
      rowSelectionHandler.RegisterRightClick(item, rightClickButton);
    }
  }
}
