/*
 * Holds the wielded weapon for a slot and moves replaced weapons into a stash. An empty slot
 * reports the placeholder weapon given to the constructor instead of null.
 */
using Vellezo.Rlcs.Equipment;
using Vellezo.Rlcs.Equipment.Weapons;

namespace Vellezo.Rlcs.Inventory.Slots
{
    public class WeaponSlot: Slot
    {
        private IWeapon heldWeapon;
        private Stash<IWeapon> stash;
        private IWeapon nullWeapon;

        public WeaponSlot(SlotDescriptor descriptor, Stash<IWeapon> storage, IWeapon nullWeapon):
            base(descriptor)
        {
            this.Stash = storage;
            this.nullWeapon = nullWeapon;
        }

        public IWeapon HeldWeapon {
            get { return heldWeapon ?? this.nullWeapon; }
            private set { heldWeapon = value; }
        }

        public Stash<IWeapon> Stash {
            get { return stash; }
            private set { stash = value; }
        }

        public bool Wield(IWeapon weapon)
        {
            // A weapon of another equipment type is refused and the slot is left as it was.
            if (weapon.EqType != this.EqType)
            {
                return false;
            } else
            {
                this.Clear();
                HeldWeapon = weapon;
                return true;
            }
        }

        public void Store(IWeapon weapon)
        {
            this.Stash.AddItem(weapon);
        }

        public override void Clear()
        {
            // Because the getter falls back to the placeholder, an empty slot compares equal here
            // and nothing is stored. A real held weapon is stashed and the field is reset to null.
            if (HeldWeapon != this.nullWeapon)
            {
                Store(HeldWeapon);
                this.HeldWeapon = null;
            }
        }
    }
}
