/*
 * Unity asset describing a character's starting equipment, built on top of an InventoryMaker.
 * CreateInventory only builds empty slots. InitializeInventory then equips the inventory and fills
 * its storage, in that order. Caller-supplied weapon and armor replace the configured ones,
 * matching armor by type. Everything else comes from the asset's serialized lists and references.
 */
using Vellezo.Rlcs.Equipment.Armors;
using Vellezo.Rlcs.Equipment.Shields;
using Vellezo.Rlcs.Equipment.Weapons;
using Vellezo.Rlcs.Characters.Anatomy;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Vellezo.Rlcs.Inventory
{
    [CreateAssetMenu(fileName = "InventoryInitializer", menuName = "Rlcs/Inventory/Initializer")]
    public class InventoryInitializer : ScriptableObject
    {
        [SerializeField]
        private InventoryMaker inventoryMaker;

        [SerializeField, Space(10)]
        private WeaponSpecificData heldWeapon;
        [SerializeField]
        private List<ArmorSpecificData> wornArmorPieces;
        [SerializeField]
        private ShieldTypeData heldShield;

        [SerializeField, Space(10)]
        private WeaponSpecificData thrownWeapon;
        [SerializeField]
        private int javelins;

        [SerializeField, Space(10)]
        private List<WeaponSpecificData> storageWeapons;
        [SerializeField]
        private List<ArmorSpecificData> storageArmorPieces;

        /// <summary>
        /// Gives back an inventory with empty slots; InitializeInventory must be called afterwards
        /// to put items in it.
        /// </summary>
        public CharInventory CreateInventory(IBodyParameters naturalParameters)
        {
            return inventoryMaker.MakeInventory(naturalParameters);
        }

        public void InitializeInventory(CharInventory inventory, Weapon overrideWeapon, List<Armor> overrideArmors)
        {
            SetEq(inventory, overrideWeapon, overrideArmors);
            SetStorage(inventory);
        }

        private void SetEq(CharInventory inventory, Weapon overrideWeapon, List<Armor> overrideArmors)
        {
            // An override weapon wins over the configured held weapon. With neither set, nothing
            // is wielded.
            if (overrideWeapon != null)
            {
                inventory.WieldWeapon(overrideWeapon);
            }
            else if (heldWeapon != null) 
            { 
                inventory.WieldWeapon(heldWeapon.MakeWeapon()); 
            }

            if (overrideArmors != null)
            {
                // Works on a copy so that removing entries never changes the serialized list on
                // the asset.
                var armorsToWear = wornArmorPieces.ToList();

                foreach (var overrideArmor in overrideArmors)
                {
                    // Drops every configured piece of the override's armor type. For example, with
                    // a helmet and body armor configured and one override helmet, the override
                    // helmet is worn and only the configured body armor follows.
                    armorsToWear.RemoveAll(a => a.ArmorType == overrideArmor.EqType);
                    inventory.WearArmor(overrideArmor);
                }
                // The override pieces are worn before the remaining configured ones. A non-null
                // but empty override list behaves like no override.
                WearArmors(armorsToWear, inventory);
            }
            else
            {
                WearArmors(wornArmorPieces, inventory);
            }

            if (heldShield != null) 
            { 
                inventory.HoldShield(heldShield.MakeShield());
            }

            if (thrownWeapon != null)
            {
                inventory.Javelin.CarriedJavelin = thrownWeapon.MakeWeapon();
            }

            // Always sets the count, so a configured 0 overwrites whatever count the inventory
            // had.
            inventory.CarryJavelins(javelins);
        }

        private void SetStorage(CharInventory inventory)
        {
            foreach (var wpn in storageWeapons)
            {
                // The cast throws InvalidCastException if MakeWeapon returns something that is not
                // an IWeapon.
                inventory.ToStorage((IWeapon)wpn.MakeWeapon());
            }
            foreach (var arm in storageArmorPieces)
            {
                // Each piece goes to the stash of the armor slot for its type.
                inventory.ToStorage(arm.MakeArmor());
            }
        }

        private void WearArmors(List<ArmorSpecificData> armorsToWear, CharInventory inventory)
        {
            foreach (var armor in armorsToWear)
            {
                inventory.WearArmor(armor.MakeArmor());
            }
        }

        private void OnValidate()
        {

        }
    }
}
