/*
 * Returns an ArmorSlot taken from a given character inventory.
 */
using Vellezo.Rlcs.Inventory.Slots;

namespace Vellezo.Rlcs.Inventory.UI.Slots
{
    public interface IArmorSlotRetriever
    {
        ArmorSlot RetrieveArmorSlot(CharInventory inventory);
    }
}
