/*
 * Takes a character's worn armor, weapon and shield off their slots and keeps them here, so they
 * can be put back later. PutAside copies each slot's item into a matching private field and then
 * clears the slot. Restore hands each kept item back through CharInventory's own equip methods and
 * then empties the field. When a field is empty, Restore clears that slot instead. So a
 * PutAside/Restore pair leaves only what was put aside, dropping anything equipped in between.
 * ClearAll forgets the kept items without touching any slot.
 */
using Vellezo.Rlcs.Equipment;
using Vellezo.Rlcs.Equipment.Armors;
using Vellezo.Rlcs.Equipment.Shields;
using Vellezo.Rlcs.Equipment.Weapons;
using Vellezo.Rlcs.Inventory.Slots;

namespace Vellezo.Rlcs.Inventory
{
    public class AsideEquipment : IAsideEquipment
    {
        /// <summary>
        /// Each of these fields holds the item taken from the slot of the same name, or null when
        /// nothing is set aside for it.
        /// </summary>
        private Armor helmet;
        private Armor armor;
        private Armor leggings;
        private IWeapon weapon;
        private Shield shield;

        public void PutAside(CharInventory inv)
        {
            // The helmet, body armor and leggings slots share the ArmorSlot overload. The weapon
            // and shield slots have their own overloads because they expose HeldWeapon and
            // HeldShield instead of WornItem.
            PutAside(ref helmet, inv.Helmet);
            PutAside(ref armor, inv.Armor);
            PutAside(ref leggings, inv.Leggings);
            PutAside(ref weapon, inv.Weapon);
            PutAside(ref shield, inv.Shield);
        }

        /// <summary>
        /// Safe to call twice: after the first call every field is null, so a second call only
        /// clears the five slots.
        /// </summary>
        public void Restore(CharInventory inv)
        {
            GetBack(ref helmet, inv, inv.Helmet);
            GetBack(ref armor, inv, inv.Armor);
            GetBack(ref leggings, inv, inv.Leggings);
            GetBack(ref weapon, inv, inv.Weapon);
            GetBack(ref shield, inv, inv.Shield);
        }

        public void ClearAll()
        {
            helmet = null;
            armor = null;
            leggings = null;
            weapon = null;
            shield = null;
        }

        /// <summary>
        /// The item is read before slot.Clear() runs, so the reference survives the clear.
        /// </summary>
        private void PutAside(ref Armor asideField, ArmorSlot slot)
        {
            asideField = slot.WornItem;
            slot.Clear();
        }

        private void PutAside(ref IWeapon asideWeapon, WeaponSlot slot)
        {
            asideWeapon = slot.HeldWeapon;
            slot.Clear();
        }

        private void PutAside(ref Shield asideShield, ShieldSlot slot)
        {
            asideShield = slot.HeldShield;
            slot.Clear();
        }

        /// <summary>
        /// Re-equips through CharInventory.WearArmor, so the armor goes to the slot picked by its
        /// equipment type. It is then removed from that slot's stash; Stash.RemoveItem does nothing
        /// if the stash does not hold it.
        /// </summary>
        private void GetBack(ref Armor asideField, CharInventory inv, ArmorSlot slot)
        {
            if (GetBackNotEmpty(asideField, slot)) {
                inv.WearArmor(asideField);
                slot.Stash.RemoveItem(asideField);
                // Nulling the field means a later Restore clears this slot instead of equipping
                // the same item twice.
                asideField = null;
            }
        }

        private void GetBack(ref IWeapon asideField, CharInventory inv, WeaponSlot slot)
        {
            if (GetBackNotEmpty(asideField, slot))
            {
                inv.WieldWeapon(asideField);
                slot.Stash.RemoveItem(asideField);
                asideField = null;
            }
        }

        /// <summary>
        /// Unlike the armor and weapon overloads this one touches no stash, since ShieldSlot is
        /// used here without one.
        /// </summary>
        private void GetBack(ref Shield asideField, CharInventory inv, ShieldSlot slot)
        {
            if (GetBackNotEmpty(asideField, slot))
            {
                inv.HoldShield(asideField);
                asideField = null;
            }
        }

        /// <summary>
        /// Returns true when there is an item to restore. When there is none it clears the slot as
        /// a side effect, which empties anything equipped there since PutAside.
        /// </summary>
        private bool GetBackNotEmpty(IItem asideField, Slot slot)
        {
            if (asideField == null)
            {
                slot.Clear();
                return false;
            }
            return true;
        }
    }
}
