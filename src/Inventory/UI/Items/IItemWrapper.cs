/*
 * Wraps an IItem for the inventory UI, giving its details, image and equip verb, plus equip, stash
 * and remove actions.
 */
using Vellezo.Rlcs.Equipment;

namespace Vellezo.Rlcs.Inventory.UI.Items
{
    public interface IItemWrapper
    {
        IItem Item { get; }
        bool IsReal { get; }
        string GetEquipVerb();
        ItemInfoForDisplay GetDetails();
        void PublishImage(ItemPicture itemPicture);

        void EquipItem();

        void StashItem();

        void RemoveItem();
    }
}
