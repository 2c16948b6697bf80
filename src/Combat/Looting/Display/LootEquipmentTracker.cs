/*
 * Records the player's weapon, helmet, body armor and leggings at construction, then tracks which
 * loot items get equipped so they can be undone. EquipLootItem equips an item once and raises
 * LootItemEquipped. Reset puts each recorded slot back, raises EquipmentRestored and forgets the
 * used items. Construct it before any loot item is equipped, since the snapshot is taken then.
 */
using System;
using System.Collections.Generic;
using Vellezo.Rlcs.Equipment.Armors;
using Vellezo.Rlcs.Equipment.Weapons;
using Vellezo.Rlcs.Inventory;
using Vellezo.Rlcs.Inventory.Slots;
using Vellezo.Rlcs.Inventory.UI.Items;
using UnityEngine;

namespace Vellezo.Rlcs.Combat.Looting.Display
{
    public class LootEquipmentTracker
    {
        public event EventHandler LootItemEquipped;
        public event EventHandler EquipmentRestored;

        /// <summary>
        /// Holds the wrappers equipped from this loot; HashSet.Add returning false is what rejects
        /// a second equip of the same wrapper.
        /// </summary>
        private HashSet<IItemWrapper> lootUsedItems;
        private IWeapon beforeWeapon;
        private Armor beforeHelmet;
        private Armor beforeBodyArmor;
        private Armor beforeLeggings;
        private CharInventory playerInventory;

        public LootEquipmentTracker(CharInventory playerInventory)
        {
            this.playerInventory = playerInventory;
            beforeWeapon = playerInventory.Weapon.HeldWeapon;
            beforeHelmet = playerInventory.Helmet.WornItem;
            beforeBodyArmor = playerInventory.Armor.WornItem;
            beforeLeggings = playerInventory.Leggings.WornItem;
            lootUsedItems = new HashSet<IItemWrapper>();
        }

        /// <summary>
        /// True once any loot item has been equipped, and until Reset clears the set.
        /// </summary>
        public bool WasChanged => lootUsedItems.Count > 0;

        public void Reset()
        {
            RestoreEquipment();
            lootUsedItems.Clear();
        }

        public bool IsAlreadyInUse(IItemWrapper item)
        {
            return lootUsedItems.Contains(item);
        }

        public void EquipLootItem(IItemWrapper itemToEquip)
        {
            if (lootUsedItems.Add(itemToEquip))
            {
                itemToEquip.EquipItem();
                LootItemEquipped?.Invoke(this, null);
            }
            else
            {
                Debug.LogError($"Attempted to equip loot item: {itemToEquip.Item.DisplayName()}, but it was already in use.");
            }
        }

        private void RestoreEquipment()
        {
            // Nothing is done when the held weapon is still the recorded one (a reference
            // comparison), so an untouched slot is left as is.
            if (playerInventory.Weapon.HeldWeapon != beforeWeapon)
            {
                playerInventory.WieldWeapon(beforeWeapon);
                playerInventory.Weapon.Stash.RemoveItem(beforeWeapon);
            }
            RestoreArmor(playerInventory.Helmet, beforeHelmet);
            RestoreArmor(playerInventory.Armor, beforeBodyArmor);
            RestoreArmor(playerInventory.Leggings, beforeLeggings);

            EquipmentRestored?.Invoke(this, null);
        }

        private void RestoreArmor(ArmorSlot slot, Armor beforeArmor)
        {
            if (slot.WornItem != beforeArmor)
            {
                // A slot that was empty at the snapshot is cleared instead, since there is no
                // armor to wear back.
                if (beforeArmor != null)
                {
                    playerInventory.WearArmor(beforeArmor);
                    slot.Stash.RemoveItem(beforeArmor);
                }
                else
                {
                    slot.Clear();
                }
            }
        }
    }
}
