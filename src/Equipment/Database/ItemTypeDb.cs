/*
 * Dictionary of item templates keyed by ItemId and filled from a sequence at construction.
 */
using System.Collections.Generic;

namespace Vellezo.Rlcs.Equipment.Database
{
    public class ItemTypeDb<T> : Dictionary<string, T> where T : BasicItem
    {
        public ItemTypeDb(IEnumerable<T> items)
        {
            AddItemTypes(items);
        }

        public void AddItemType(T item)
        {
            // Dictionary.Add throws ArgumentException when two items share an ItemId, and
            // ArgumentNullException when an ItemId is null.
            Add(item.ItemId, item);
        }

        public void AddItemTypes(IEnumerable<T> items)
        {
            foreach (var type in items)
            {
                AddItemType(type);
            }
        }
    }
}
