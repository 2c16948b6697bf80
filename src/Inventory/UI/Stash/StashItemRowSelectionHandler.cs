/*
 * Connects each stash row's button to the shared details view.
 */
using Vellezo.Rlcs.Inventory.UI.Items;
using UnityEngine.UI;

namespace Vellezo.Rlcs.Inventory.UI.Stash
{
    public class StashItemRowSelectionHandler: IItemRowSelectionHandler
    {
        private EquippableItemDetailsView detailsView;

        public StashItemRowSelectionHandler(EquippableItemDetailsView detailsView)
        {
            this.detailsView = detailsView;
        }

        public void RegisterSelection(IItemWrapper item, Button btn)
        {
            // On a click, the view shows the item's details and is handed the item, so that
            // equipping acts on this row's item.
            btn.onClick.AddListener(() => {
                detailsView.Display(item.GetDetails());
                detailsView.EnableEquip(item);
            });
        }
    }
}
