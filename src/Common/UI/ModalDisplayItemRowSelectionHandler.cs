using Vellezo.Rlcs.Inventory.UI;
using Vellezo.Rlcs.Inventory.UI.Items;
using UnityEngine.UI;

namespace Vellezo.Rlcs.Common.UI
{

    /// <summary>
    /// When an Item is right-clicked, the item is informed on the Modal
    /// </summary>
    public class ModalDisplayItemRowSelectionHandler : IItemRowSelectionHandler
    {
        private ItemDetailModalDisplay detailsDisplay;

        public ModalDisplayItemRowSelectionHandler(ItemDetailModalDisplay detailsDisplay)
        {
            this.detailsDisplay = detailsDisplay;
        }

        public void RegisterSelection(IItemWrapper item, Button btn)
        {
            // Details are fetched at click time. Registering the same button twice adds a second
            // listener and shows the details twice.
            btn.onClick.AddListener(() => { detailsDisplay.Display(item.GetDetails()); });
        }
    }
}
