/*
 * Carries the shield that left the slot and the one now held for a ShieldChanged event. A null on
 * either side marks an empty slot.
 */
using System;
using Vellezo.Rlcs.Equipment.Shields;

namespace Vellezo.Rlcs.Inventory.Slots.Events
{
    public class ShieldSlotEventArgs: System.EventArgs
    {
        public Shield RemovedShield { get; private set; }
        public Shield HeldShield { get; private set; }

        public ShieldSlotEventArgs(Shield removedShield, Shield heldShield)
        {
            this.RemovedShield = removedShield;
            this.HeldShield = heldShield;
        }
    }
}
