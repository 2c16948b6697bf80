/*
 * Shows a fighter's equipment from a character inventory.
 */
using Vellezo.Rlcs.Inventory;

namespace Vellezo.Rlcs.Combat.Fighters.Details.UI
{
    public interface IFighterEquipmentDisplay
    {
        void DisplayEquipment(CharInventory inventory);
    }
}
