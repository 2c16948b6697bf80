/*
 * Holds the display wrappers of the loot items and the money amount; both are set once in the
 * constructor because the setters are private.
 */
using System.Collections.Generic;
using Vellezo.Rlcs.Inventory.UI.Items;

namespace Vellezo.Rlcs.Combat.Looting.Display
{
    public class LootWrapper
    {
        private IEnumerable<IItemWrapper> items;
        private int money;

        public LootWrapper(IEnumerable<IItemWrapper> items, int money)
        {
            Items = items;
            Money = money;
        }

        public IEnumerable<IItemWrapper> Items { get => items; private set => items = value; }
        public int Money { get => money; private set => money = value; }
    }
}
