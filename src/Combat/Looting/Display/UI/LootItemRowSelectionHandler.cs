/*
 * Links each item row's button to the details view. Clicking a row shows that item together with
 * the shared tracker, so the view can tell whether the item is already equipped.
 */
using Vellezo.Rlcs.Inventory.UI.Items;
using UnityEngine.UI;

namespace Vellezo.Rlcs.Combat.Looting.Display.UI
{
    public class LootItemRowSelectionHandler : IItemRowSelectionHandler
    {
        private LootItemDetailsView detailsView;
        private LootEquipmentTracker lootEqTracker;

        public LootItemRowSelectionHandler(LootItemDetailsView detailsView, LootEquipmentTracker lootEqTracker)
        {
            this.detailsView = detailsView;
            this.lootEqTracker = lootEqTracker;
        }

        /// <summary>
        /// Each row's closure captures its own item.
        /// </summary>
        public void RegisterSelection(IItemWrapper item, Button btn)
        {
            btn.onClick.AddListener(() =>
            {
                detailsView.DisplayItem(item, lootEqTracker);
            });
        }
    }
}
