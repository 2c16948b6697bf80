using Vellezo.Rlcs.Equipment.Armors;
using Vellezo.Rlcs.Inventory.Slots.Events;
using System;

namespace Vellezo.Rlcs.Inventory.Penalties {
    /// <summary>
    /// Calculates the penalties affecting a human player.
    /// </summary>
    public class HumanoidEqPenaltyApplier : IEqPenaltyApplier {
        /// <summary>
        /// Awareness penalty.
        /// </summary>
        private int awarenessPenalty;

        /// <summary>
        /// Quickness penalty.
        /// </summary>
        private int quicknessPenalty;

        /// <summary>
        /// Awareness penalty.
        /// </summary>
        public int AwarenessPenalty {
            get { return awarenessPenalty; }
            private set { awarenessPenalty = value; }
        }

        /// <summary>
        /// Quickness penalty.
        /// </summary>
        public int QuicknessPenalty {
            get { return quicknessPenalty; }
            private set { quicknessPenalty = value; }
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="inventory">Inventory that stores the penalties for this applier.</param>
        public HumanoidEqPenaltyApplier(CharInventory inventory) {
            awarenessPenalty = 0;
            quicknessPenalty = 0;

            // Pieces already worn are counted once here. After this, only slot change events
            // adjust the totals.
            ApplyArmorPenalties(inventory.Helmet.WornItem, AddNewArmorPenalties);
            ApplyArmorPenalties(inventory.Armor.WornItem, AddNewArmorPenalties);
            ApplyArmorPenalties(inventory.Leggings.WornItem, AddNewArmorPenalties);

            // All three slots feed the same handler, so the totals stay the sum over helmet, armor
            // and leggings.
            inventory.Helmet.ArmorChange += Armor_ArmorChange;
            inventory.Armor.ArmorChange += Armor_ArmorChange;
            inventory.Leggings.ArmorChange += Armor_ArmorChange;
        }

        /// <summary>
        /// When the player wears armor.
        /// </summary>
        /// <param name="sender">Who triggered this.</param>
        /// <param name="e">Event data.</param>
        private void Armor_ArmorChange(object sender, ArmorSlotEventArgs e) {
            // Removing before adding keeps a running sum. For example, helmet 2 plus armor 3 gives
            // 5; swapping the helmet for a 4 gives 5 - 2 + 4 = 7.
            ApplyArmorPenalties(e.RemovedArmorPiece, RemoveOldPenalties);
            ApplyArmorPenalties(e.WornArmorPiece, AddNewArmorPenalties);
        }

        /// <summary>
        /// Applies changes to penalties for an armor piece.
        /// </summary>
        /// <param name="armor">Target armor piece.</param>
        /// <param name="penaltyAffecter">Action to apply the change in the penalties.</param>
        private void ApplyArmorPenalties(Armor armor, Action<IArmorPenalty> penaltyAffecter) {
            // An empty slot arrives as null and contributes nothing. This covers wearing into, or
            // removing from, an empty slot.
            if (armor != null) {
                penaltyAffecter(armor.Penalties);
            }
        }

        /// <summary>
        /// Removes the penalties for an armor piece.
        /// </summary>
        /// <param name="penalties">Penalties to remove.</param>
        private void RemoveOldPenalties(IArmorPenalty penalties) {
            // Subtracting the values added earlier assumes a piece's penalties do not change while
            // it is worn.
            awarenessPenalty -= penalties.Awareness;
            quicknessPenalty -= penalties.Quickness;
        }

        /// <summary>
        /// Adds the penalties of an armor piece to the cumulative penalty variables.
        /// </summary>
        /// <param name="penalties">Penalties to add.</param>
        private void AddNewArmorPenalties(IArmorPenalty penalties) {
            awarenessPenalty += penalties.Awareness;
            quicknessPenalty += penalties.Quickness;
        }
    }
}
