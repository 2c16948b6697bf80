/*
 * Generic storage list of items backed by a linked list. New items go to the front, so GetItems
 * yields the newest item first. It does not check for duplicates.
 */
using Vellezo.Rlcs.Equipment;
using System.Collections.Generic;
using System.Linq;

namespace Vellezo.Rlcs.Inventory
{
    public class Stash<T> where T: IItem
    {
        private LinkedList<T> items;

        public Stash()
        {
            items = new LinkedList<T>();
        }

        public void AddItem(T item)
        {
            items.AddFirst(item);
        }

        public IEnumerable<T> GetItems()
        {
            // The Select projection hides the LinkedList from callers. It is evaluated lazily, so
            // changing the stash while a caller enumerates it throws InvalidOperationException.
            return items.Select(x => x);
        }

        public void RemoveItem(T item)
        {
            // Null and absent items are ignored. Only the first matching occurrence is removed.
            if (item != null && items.Contains(item))
            {
                items.Remove(item);
            }
        }

        public void Clear()
        {
            items.Clear();
        }
    }
}
