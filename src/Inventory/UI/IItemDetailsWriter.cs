/*
 * Produces an item's details text and the verb used to equip it.
 */
namespace Vellezo.Rlcs.Inventory.UI
{
    public interface IItemDetailsWriter
    {
        string ProduceDetails();
        string GetEquipVerb();
    }
}
