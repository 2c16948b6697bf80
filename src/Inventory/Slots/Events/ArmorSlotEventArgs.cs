/*
 * Carries the armor piece taken off and the one put on for a single ArmorChange. Either can be
 * null, as when a slot is emptied or filled from empty.
 */
using System;
using Vellezo.Rlcs.Equipment.Armors;

namespace Vellezo.Rlcs.Inventory.Slots.Events
{
    public class ArmorSlotEventArgs: System.EventArgs
    {
        public Armor RemovedArmorPiece { get; private set; }
        public Armor WornArmorPiece { get; private set; }

        public ArmorSlotEventArgs(Armor removedArmorPiece, Armor wornArmorPiece)
        {
            this.RemovedArmorPiece = removedArmorPiece;
            this.WornArmorPiece = wornArmorPiece;
        }
    }
}
