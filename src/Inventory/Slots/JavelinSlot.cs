/*
 * Tracks a carried javelin weapon and a count of javelins for one slot.
 */
using Vellezo.Rlcs.Equipment.Weapons;

namespace Vellezo.Rlcs.Inventory.Slots
{
    public class JavelinSlot: Slot
    {
        private IWeapon carriedJavelin;
        private int javelins;

        public JavelinSlot(SlotDescriptor descriptor): base(descriptor)
        {
            this.javelins = 0;
        }

        public IWeapon CarriedJavelin {
            get { return carriedJavelin; }
            set { carriedJavelin = value; }
        }

        public int Javelins {
            get { return javelins; }
            // Zero or negative input stores 0, so the count never goes below zero. Setting -3
            // leaves 0, and setting 5 stores 5.
            set { javelins = value > 0 ? value: 0; }
        }

        public override void Clear()
        {
            this.javelins = 0;
        }
    }
}
