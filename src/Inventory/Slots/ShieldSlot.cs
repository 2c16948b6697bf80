/*
 * Holds the current shield for a slot and has no stash. Setting HeldShield replaces the shield
 * outright and raises ShieldChanged with the previous and the new shield.
 */
using System;
using Vellezo.Rlcs.Equipment.Shields;
using Vellezo.Rlcs.Inventory.Slots.Events;

namespace Vellezo.Rlcs.Inventory.Slots
{
    public class ShieldSlot: Slot
    {
        public event System.EventHandler<ShieldSlotEventArgs> ShieldChanged;

        private Shield heldShield;

        public ShieldSlot(SlotDescriptor descriptor): base(descriptor)
        {
        }

        public Shield HeldShield {
            get { return heldShield; }
            set
            {
                Shield removedShield = heldShield;
                heldShield = value;
                ShieldChanged?.Invoke(this, new ShieldSlotEventArgs(removedShield, heldShield));
            }
        }

        public override void Clear()
        {
            // Going through the property rather than the field makes clearing raise ShieldChanged
            // with (old, null).
            this.HeldShield = null;
        }
    }
}
