/*
 * Supplies a named list of wrapped stash items that can be refreshed on demand, and shows the
 * equipped item in a details view.
 */
using Vellezo.Rlcs.Inventory.UI.Items;
using System.Collections.Generic;

namespace Vellezo.Rlcs.Inventory.UI.Stash
{
    public interface IStashDisplayContent
    {
        IEnumerable<IItemWrapper> StashItems { get; }
        string StashName { get; }
        void RefreshStashItemList();
        void ViewEquippedItem(EquippedItemDetailsView equippedItemDisplay);
    }
}
