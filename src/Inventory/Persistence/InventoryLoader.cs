using Vellezo.Rlcs.Equipment.Armors;
using Vellezo.Rlcs.Equipment.Database;
using Vellezo.Rlcs.Equipment.Shields;
using Vellezo.Rlcs.Equipment.Weapons;
using Vellezo.Rlcs.Management.Persistence.Data;
using Vellezo.Rlcs.Management.Persistence.Data.Items;
using System.Collections.Generic;

namespace Vellezo.Rlcs.Inventory.Persistence {
    /// <summary>
    /// Class that loads the current inventory from the data layer.
    /// </summary>
    public class InventoryLoader {
        /// <summary>
        /// Current inventory.
        /// </summary>
        private CharInventory inventory;

        /// <summary>
        /// Items database.
        /// </summary>
        private IItemsDatabase itemsDb;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="inventory">Inventory to use in loading.</param>
        /// <param name="itemsDb">Items database.</param>
        public InventoryLoader(CharInventory inventory, IItemsDatabase itemsDb) {
            this.inventory = inventory;
            this.itemsDb = itemsDb;
        }

        /// <summary>
        /// Method executed for loading the inventory.
        /// </summary>
        /// <param name="savedInventory">Inventory from which data is recovered.</param>
        public void LoadInventory(SavedInventory savedInventory) {
            // Clearing first makes loading replace the inventory rather than merge into it.
            ClearInventory(inventory);
            Populate(savedInventory);
        }

        /// <summary>
        /// Automatically populates the inventory from the database of items.
        /// </summary>
        /// <param name="savedInventory">Inventory from which data is recovered.</param>
        private void Populate(SavedInventory savedInventory) {
            TryToWearArmor(savedInventory.Helmet);
            TryToWearArmor(savedInventory.Armor);
            TryToWearArmor(savedInventory.Leggings);

            // The weapon slot is filled only when the save marks the weapon valid. Otherwise it
            // stays as ClearAll left it.
            if (savedInventory.HasValidWeapon) {
                inventory.WieldWeapon(RetrieveWeapon(savedInventory.Weapon));
            }

            // Shields are optional.
            inventory.HoldShield(RetrieveShield(savedInventory.Shield));

            // Javelin type and count are restored separately, and the count is taken exactly as
            // saved.
            inventory.Javelin.CarriedJavelin = RetrieveWeapon(savedInventory.JavelinType);
            inventory.Javelin.Javelins = savedInventory.JavelinQty;


            // Stashed items go to storage only after the equipped items are set.
            PopulateStorage(savedInventory.StashHelmets);
            PopulateStorage(savedInventory.StashArmors);
            PopulateStorage(savedInventory.StashLeggings);
            PopulateStorage(savedInventory.StashWeapons);
        }

        /// <summary>
        /// If the player wears armor, adds it to the inventory.
        /// </summary>
        /// <param name="armor">Possible armor to wear.</param>
        private void TryToWearArmor(SavedArmor armor) {
            // A missing entry and an empty item id both mean nothing is worn in that slot.
            if (armor != null && !string.IsNullOrEmpty(armor.ItemId)) {
                inventory.WearArmor(RetrieveArmor(armor));
            }
        }

        /// <summary>
        /// Retrieves an armor stored with the given stats.
        /// Returns null if the saved armor is null.
        /// </summary>
        /// <param name="savedArmor">Saved armor to retrieve.</param>
        /// <returns>Retrieved armor.</returns>
        private Armor RetrieveArmor(SavedArmor savedArmor) {
            if (savedArmor == null) {
                return null;
            }

            // The database builds the piece with the saved cover, quality and penalty, which are
            // the values InventorySaver wrote.
            return itemsDb.GetArmorPiece(savedArmor.ItemId, savedArmor.Cover, 
                savedArmor.Quality, savedArmor.Penalty);
        }

        /// <summary>
        /// Retrieves a weapon matching the given quality.
        /// </summary>
        /// <param name="savedWeapon">Saved weapon to retrieve.</param>
        /// <returns>Retrieved weapon.</returns>
        private IWeapon RetrieveWeapon(SavedWeapon savedWeapon) {
            // Weapons are rebuilt from id and quality only.
            return itemsDb.GetWeapon(savedWeapon.ItemId, savedWeapon.Quality);
        }

        /// <summary>
        /// Retrieves the given shield.
        /// </summary>
        /// <param name="savedShield">Saved shield to retrieve.</param>
        /// <returns>Retrieved shield.</returns>
        private Shield RetrieveShield(SavedShield savedShield) {
            // A missing entry and an empty id both give null, which HoldShield then receives when
            // no shield was saved.
            if (savedShield == null || string.IsNullOrEmpty(savedShield.ItemId)) {
                return null;
            }

            return itemsDb.GetShield(savedShield.ItemId);
        }

        /// <summary>
        /// Populates the inventory storages.
        /// </summary>
        /// <param name="savedStashedArmors">List of stashed armors to populate in the inventory</param>
        private void PopulateStorage(List<SavedArmor> savedStashedArmors) {
            // Overload used for the three armor stashes. Items are stored in their saved order.
            foreach (SavedArmor armor in savedStashedArmors) {
                inventory.ToStorage(RetrieveArmor(armor));
            }
        }


        /// <summary>
        /// Popultes the inventory storages.
        /// </summary>
        /// <param name="savedStashedWeapons">List of stashed weapons to populate in the inventory</param>
        private void PopulateStorage(List<SavedWeapon> savedStashedWeapons) {
            foreach (SavedWeapon weapon in savedStashedWeapons) {
                inventory.ToStorage(RetrieveWeapon(weapon));
            }
        }

        /// <summary>
        /// Performs all required clearings of the received inventory.
        /// </summary>
        private void ClearInventory(CharInventory inventory) {
            inventory.ClearAll();
        }
    }
}
