/*
 * Holds the armor worn in one slot of a given equipment type and moves pieces it displaces into a
 * shared stash. Wear checks the type, clears the slot so the old piece is stored, then sets the
 * new one. Every change of WornItem raises ArmorChange with the previous and the new piece.
 */
using System;
using Vellezo.Rlcs.Equipment.Armors;
using Vellezo.Rlcs.Inventory.Slots.Events;

namespace Vellezo.Rlcs.Inventory.Slots
{
    public class ArmorSlot: Slot
    {
        public event EventHandler<ArmorSlotEventArgs> ArmorChange;

        private Armor wornItem;
        private Stash<Armor> stash;

        public ArmorSlot(SlotDescriptor descriptor, Stash<Armor> storage): base(descriptor)
        {
            this.Stash = storage;
        }

        public Armor WornItem {
            get { return wornItem; }
            private set
            {
                Armor removedPiece = wornItem;
                wornItem = value;
                ArmorChange?.Invoke(this, new ArmorSlotEventArgs(removedPiece, wornItem));
            }
        }

        public Stash<Armor> Stash {
            get { return stash; }
            private set { stash = value; }
        }

        public bool Wear(Armor armor)
        {
            if (armor.EqType != this.EqType)
            {
                return false;
            } else
            {
                // Clear first stashes any worn piece. Swapping A for B stores A and raises two
                // events: (A, null), then (null, B).
                this.Clear();
                this.WornItem = armor;
                return true;
            }
        }

        public void Store(Armor armor)
        {
            this.Stash.AddItem(armor);
        }

        public override void Clear()
        {
            if (this.WornItem != null)
            {
                this.Store(this.WornItem);
                this.WornItem = null;
            }
        }
    }
}
