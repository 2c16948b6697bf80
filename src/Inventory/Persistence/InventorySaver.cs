using Vellezo.Rlcs.Equipment.Armors;
using Vellezo.Rlcs.Equipment.Shields;
using Vellezo.Rlcs.Equipment.Weapons;
using Vellezo.Rlcs.Management.Persistence.Data;
using Vellezo.Rlcs.Management.Persistence.Data.Items;
using System.Collections.Generic;

namespace Vellezo.Rlcs.Inventory.Persistence {
    /// <summary>
    /// Class responsible for saving the inventory.
    /// </summary>
    public class InventorySaver {
        /// <summary>
        /// Inventory reference.
        /// </summary>
        private CharInventory inventory;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="inventory">Inventory to save.</param>
        public InventorySaver(CharInventory inventory) {
            this.inventory = inventory;
        }

        /// <summary>
        /// Saves the current state of the inventory.
        /// </summary>
        /// <returns>Data containing the state of the inventory.</returns>
        public SavedInventory SaveInventory() {
            // Empty armor slots are saved as null, which InventoryLoader reads back as nothing
            // worn.
            return new SavedInventory() {
                Helmet = MakeSavedArmor(inventory.Helmet.WornItem),
                Armor = MakeSavedArmor(inventory.Armor.WornItem),
                Leggings = MakeSavedArmor(inventory.Leggings.WornItem),
                Weapon = MakeSavedWeapon(inventory.Weapon.HeldWeapon),
                Shield = MakeSavedShield(inventory.Shield.HeldShield),
                StashHelmets = MakeSavedArmorStash(inventory.Helmet.Stash),
                StashArmors = MakeSavedArmorStash(inventory.Armor.Stash),
                StashLeggings = MakeSavedArmorStash(inventory.Leggings.Stash),
                StashWeapons = MakeSavedWeaponStash(inventory.Weapon.Stash),
                JavelinType = MakeSavedWeapon(inventory.Javelin.CarriedJavelin),
                JavelinQty = inventory.Javelin.Javelins
            };
        }

        /// <summary>
        /// Makes a saved armor object from a real armor piece.
        /// </summary>
        /// <param name="armor">Original armor piece object.</param>
        /// <returns>Saved armor.</returns>
        private SavedArmor MakeSavedArmor(Armor armor) {
            if (armor == null) {
                return null;
            }

            // Cover and penalty are copied into new plain holders, so the save does not reference
            // the live armor object.
            var armorCover = new PlainArmorCover(armor.HeadCover, armor.NeckCover,
                armor.TorsoCover, armor.ArmCover, armor.GroinCover, armor.LegCover);

            var armorPenalty = new PlainArmorPenalty(armor.Penalties.Awareness, armor.Penalties.Quickness);

            // Item id, quality, cover and penalty are exactly what InventoryLoader passes to
            // GetArmorPiece.
            return new SavedArmor(armor.ItemId, armor.MaterialQuality, armorCover, armorPenalty);
        }

        /// <summary>
        /// Makes a saved weapon object from a real weapon.
        /// </summary>
        /// <param name="weapon">A weapon object.</param>
        /// <returns>A saved weapon that can have its data stored.</returns>
        private SavedWeapon MakeSavedWeapon(IWeapon weapon) {
            // Weapons that are not real are saved as null. On load, the wielded weapon is restored
            // only when the save marks it valid.
            if (!weapon.IsReal) {
                return null;
            }

            // Both crafting and material quality are kept so the weapon can be rebuilt from them
            // on load.
            return new SavedWeapon(weapon.ItemId, new PlainWeaponQuality(weapon.CraftingQuality, weapon.MaterialQuality));
        }

        /// <summary>
        /// Makes a saved shield object from a real shield.
        /// </summary>
        /// <param name="shield">A shield object.</param>
        /// <returns>A saved shield that can have its data stored.</returns>
        private SavedShield MakeSavedShield(Shield shield) {
            // Shields are saved by id only, matching GetShield on load.
            return new SavedShield(shield.ItemId);
        }

        /// <summary>
        /// Makes a saved armor stash, containing multiple SavedArmors.
        /// </summary>
        /// <param name="armorStash">Armor stash to save.</param>
        /// <returns>List of saved armors.</returns>
        private List<SavedArmor> MakeSavedArmorStash(Stash<Armor> armorStash) {
            // Stash order is kept as GetItems returns it, so reloading restores the same order.
            List<SavedArmor> armors = new List<SavedArmor>();

            foreach (var armor in armorStash.GetItems()) {
                armors.Add(MakeSavedArmor(armor));
            }

            return armors;
        }

        /// <summary>
        /// Makes a weapon stash, containing multiple SavedWeapons.
        /// </summary>
        /// <param name="weaponStash">Weapon stash to be saved.</param>
        /// <returns>List of saved weapons.</returns>
        private List<SavedWeapon> MakeSavedWeaponStash(Stash<IWeapon> weaponStash) {
            List<SavedWeapon> weapons = new List<SavedWeapon>();

            foreach (var weapon in weaponStash.GetItems()) {
                weapons.Add(MakeSavedWeapon(weapon));
            }

            return weapons;
        }
    }
}
