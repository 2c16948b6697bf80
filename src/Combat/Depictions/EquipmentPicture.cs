/*
 * Shows the five equipment slots of one character as sprites. Armor pieces and the shield may be
 * absent; each image then shows its matching placeholder from emptySprites. LoadEq fills all five
 * at once, and ShieldChanged later refreshes only the shield.
 */
using Vellezo.Rlcs.Equipment.Armors;
using Vellezo.Rlcs.Equipment.Shields;
using Vellezo.Rlcs.Inventory;
using Vellezo.Rlcs.Inventory.Slots;
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Rlcs.Combat.Depictions {
    /// <summary>
    /// Displays character equipment
    /// </summary>
    public class EquipmentPicture : MonoBehaviour {
        [SerializeField]
        private Image helmet;
        [SerializeField]
        private Image armor;
        [SerializeField]
        private Image leggings;
        [SerializeField]
        private Image weapon;
        [SerializeField]
        private Image shield;

        [Space(10f)]
        [SerializeField]
        private EmptySlotHolder emptySprites;

        /// <summary>
        /// Load character equipment images to display
        /// </summary>
        /// <param name="inv">Character inventory</param>
        public void LoadEq(CharInventory inv) {
            SetIconForArmor(helmet, inv.Helmet, emptySprites.EmptyHelmet);
            SetIconForArmor(armor, inv.Armor, emptySprites.EmptyArmor);
            SetIconForArmor(leggings, inv.Leggings, emptySprites.EmptyLeggings);
            // The weapon is dereferenced without a null check, so the inventory must always hold a
            // weapon object here; the armor slots and shield allow null.
            SetIconForWeapon(inv.Weapon.HeldWeapon);
            SetIconForShield(inv.Shield.HeldShield);
        }
        /// <summary>
        /// Replace the shield image
        /// </summary>
        /// <param name="newShield">The new shield</param>
        public void ShieldChanged(Shield newShield) {
            // Called from FighterPicture when the shield slot raises its change event; a null
            // shield shows the empty placeholder.
            SetSprite(shield, newShield?.Icon(), emptySprites.EmptyShield);
        }

        private void SetIconForArmor(Image icon, ArmorSlot slot, Sprite emptyPlaceholder) {
            Armor a = slot.WornItem;
            SetSprite(icon, a?.Icon(), emptyPlaceholder);
        }
        private void SetIconForWeapon(Equipment.Weapons.IWeapon heldWeapon) => 
            SetSprite(weapon, heldWeapon.Icon(), emptySprites.EmptyWeapon);
        private void SetIconForShield(Shield heldShield) => 
            SetSprite(shield, heldShield?.Icon(), emptySprites.EmptyShield);

        /// <summary>
        /// Always assigns, so a slot emptied since the last load goes back to the placeholder
        /// rather than keeping the old sprite.
        /// </summary>
        private void SetSprite(Image icon, Sprite spriteToSet, Sprite emptyPlaceholder) => 
            icon.sprite = spriteToSet ?? emptyPlaceholder;

        private void OnValidate() {
        }
    }
}
