/*
 * Adapts one armor piece for the stash screen. It supplies the piece's details, image and equip
 * verb, and carries out equip, stash and remove actions on the current player's inventory. IsReal
 * is fixed to true for armor.
 */
using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.Equipment;
using Vellezo.Rlcs.Equipment.Armors;
using Vellezo.Rlcs.Inventory.Slots;
using Vellezo.Rlcs.Inventory.UI.Stash;

namespace Vellezo.Rlcs.Inventory.UI.Items
{
    public class ArmorWrapper: IItemWrapper
    {
        private Armor armor;
        private IItemDetailsWriter writer;

        public ArmorWrapper(Armor armor, IItemDetailsWriter writer)
        {
            this.armor = armor;
            this.writer = writer;
        }

        public IItem Item { get => armor; }
        public bool IsReal { get => true; }

        public void EquipItem()
        {
            CharInventory inventory = PlayerLocator.GetPlayer().Inventory;
            inventory.WearArmor(armor);
            // After the piece is worn, it is taken out of the stash of the slot the inventory
            // resolves for it, so it is not listed both as worn and as stashed.
            inventory.GetArmorSlot(armor).Stash.RemoveItem(armor);
        }

        public ItemInfoForDisplay GetDetails()
        {
            string details = writer.ProduceDetails();
            return new ItemInfoForDisplay(armor.DisplayName())
            {
                Details = details
            };
        }

        public void PublishImage(ItemPicture itemPicture)
        {
            armor.PublishImage(itemPicture, null);
        }

        public string GetEquipVerb()
        {
            return this.writer.GetEquipVerb();
        }

        public void StashItem()
        {
            PlayerLocator.GetPlayer().Inventory.ToStorage(armor);
        }

        public void RemoveItem()
        {
            ArmorSlot slot = PlayerLocator.GetPlayer().Inventory.GetArmorSlot(armor);
            if (slot.WornItem == armor)
            {
                // Clear moves the worn piece into the stash, so the RemoveItem below takes it out
                // of the inventory whether it was worn or only stashed.
                slot.Clear();
            }
            slot.Stash.RemoveItem(armor);
        }
    }
}
