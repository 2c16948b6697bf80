/*
 * Adapts one weapon for the stash screen. It supplies the weapon's details, image and equip verb,
 * and carries out equip, stash and remove actions on the current player's inventory. IsReal is
 * forwarded from the weapon itself, whereas ArmorWrapper always reports true.
 */
using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.Equipment;
using Vellezo.Rlcs.Equipment.Weapons;
using Vellezo.Rlcs.Inventory.Slots;
using Vellezo.Rlcs.Inventory.UI.Stash;

namespace Vellezo.Rlcs.Inventory.UI.Items
{
    public class WeaponWrapper: IItemWrapper
    {
        private IWeapon weapon;
        private IItemDetailsWriter writer;

        public WeaponWrapper(IWeapon weapon, IItemDetailsWriter writer)
        {
            this.weapon = weapon;
            this.writer = writer;
        }

        public IItem Item { get => weapon; }
        public bool IsReal { get => weapon.IsReal; }

        public void EquipItem()
        {
            CharInventory inventory = PlayerLocator.GetPlayer().Inventory;
            inventory.WieldWeapon(weapon);
            // The weapon is then removed from the weapon slot's stash, so it is held but no longer
            // listed there.
            inventory.Weapon.Stash.RemoveItem(weapon);
        }

        public ItemInfoForDisplay GetDetails()
        {
            string details = writer.ProduceDetails();
            return new ItemInfoForDisplay(weapon.DisplayName())
            {
                Details = details
            };
        }

        public void PublishImage(ItemPicture itemPicture)
        {
            weapon.PublishImage(itemPicture, null);
        }

        public string GetEquipVerb()
        {
            return this.writer.GetEquipVerb();
        }

        public void StashItem()
        {
            CharInventory inventory = PlayerLocator.GetPlayer().Inventory;
            inventory.ToStorage(this.weapon);
        }

        public void RemoveItem()
        {
            WeaponSlot slot = PlayerLocator.GetPlayer().Inventory.Weapon;
            if (slot.HeldWeapon == weapon)
            {
                // Clear first stores the held weapon in the stash. The following RemoveItem then
                // drops it from the stash, so a held weapon and a stashed one both leave the
                // inventory.
                slot.Clear();
            }
            slot.Stash.RemoveItem(weapon);
        }
    }
}
