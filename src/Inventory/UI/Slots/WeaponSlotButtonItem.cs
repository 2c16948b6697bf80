/*
 * Supplies the weapon slot button with the held weapon's details and picture, plus stash screen
 * content for the weapon stash. The slot is the player's Weapon slot, looked up fresh on each
 * call.
 */
using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.Equipment;
using Vellezo.Rlcs.Equipment.Weapons;
using Vellezo.Rlcs.Inventory.Slots;
using Vellezo.Rlcs.Inventory.UI.InfoRetrievers;
using Vellezo.Rlcs.Inventory.UI.Stash;
using UnityEngine;

namespace Vellezo.Rlcs.Inventory.UI.Slots
{
    public class WeaponSlotButtonItem: MonoBehaviour, ISlotButtonItem
    {
        [SerializeField]
        private Sprite emptySlotImage;
        [SerializeField]
        private WeaponDetailsLabelSet detailsLabels;

        [SerializeField]
        private ItemPicture weaponPicture;

        public ItemInfoForDisplay GetItemDetails()
        {
            return new WeaponDisplayInfoRetriever(GetWeapon(), detailsLabels).RetrieveInfo();
        }

        public IStashDisplayContent CreateStashDisplayContent()
        {
            return new WeaponStashDisplayContent(GetSlot().Stash, detailsLabels);
        }

        public void PublishImage()
        {
            // There is no empty-slot branch. HeldWeapon yields the slot's placeholder weapon when
            // empty, and the empty sprite is handed to that weapon's PublishImage.
            this.GetWeapon().PublishImage(this.weaponPicture, emptySlotImage);
        }

        IWeapon GetWeapon()
        {
            return this.GetSlot().HeldWeapon;
        }

        WeaponSlot GetSlot()
        {
            return PlayerLocator.GetPlayer().Inventory.Weapon;
        }

        void OnValidate()
        {
        }
    }
}
