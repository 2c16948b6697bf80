/*
 * Picks the inventory's Leggings slot, so an armor slot button on the same object shows that slot.
 */
namespace Vellezo.Rlcs.Inventory.UI.Slots
{
    using Vellezo.Rlcs.Inventory.Slots;
    using UnityEngine;

    public class LeggingsSlotRetriever: MonoBehaviour, IArmorSlotRetriever
    {
        public ArmorSlot RetrieveArmorSlot(CharInventory inventory)
        {
            return inventory.Leggings;
        }
    }
}
