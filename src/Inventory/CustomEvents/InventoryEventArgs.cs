using System;
using System.Collections.Generic;
using Vellezo.Rlcs.Inventory.UI.Items;

namespace Vellezo.Rlcs.Inventory.CustomEvents {
    /// <summary>
    /// Arguments for events produced by the Inventory.
    /// </summary>
    public class InventoryEventArgs : EventArgs {
        public InventoryEventArgs(IEnumerable<IItemWrapper> affectedItems) {
            // The sequence is stored as given, so a lazy enumerable is only evaluated when
            // handlers read it.
            AffectedItems = affectedItems;
        }

        public IEnumerable<IItemWrapper> AffectedItems { get; private set; }
    }
}
