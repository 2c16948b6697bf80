/*
 * Abstract base for inventory slots. It keeps the designer-made SlotDescriptor and exposes that
 * descriptor's localized name and equipment type, which subclasses compare against items before
 * equipping; each subclass defines what Clear empties.
 */
using Vellezo.Rlcs.Equipment;

namespace Vellezo.Rlcs.Inventory.Slots
{
    public abstract class Slot
    {
        protected SlotDescriptor descriptor;

        public Slot(SlotDescriptor descriptor)
        {
            this.descriptor = descriptor;
        }

        public string SlotName
        {
            get
            {
                return descriptor.SlotName;
            }
        }

        public EquipmentType EqType
        {
            get
            {
                return descriptor.EqType;
            }
        }

        public abstract void Clear();
    }
}
