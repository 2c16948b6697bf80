/*
 * Holds a character's equipment: three armor slots, a weapon slot, a shield slot and a javelin
 * slot, each built from the templates of an InventoryMaker. Armor is routed to its slot by
 * equipment type through a lookup built once in the constructor. Equipping and storing both go
 * through that lookup, so armor never has to name its slot. Putting equipment aside is delegated
 * to an IAsideEquipment. That is a do-nothing object until a real one is assigned through AsideEq.
 */
using Vellezo.Rlcs.Equipment;
using Vellezo.Rlcs.Equipment.Armors;
using Vellezo.Rlcs.Equipment.Shields;
using Vellezo.Rlcs.Equipment.Weapons;
using Vellezo.Rlcs.Inventory.Slots;
using Vellezo.Rlcs.Characters.Anatomy;
using System.Collections.Generic;

namespace Vellezo.Rlcs.Inventory
{
    public class CharInventory
    {
        private ArmorSlot helmet;
        private ArmorSlot armor;
        private ArmorSlot leggings;
        private WeaponSlot weapon;
        private ShieldSlot shield;
        private JavelinSlot javelin;
        private int money;
        /// <summary>
        /// Keyed by each armor slot's EqType. Filled once in the constructor and never changed
        /// afterwards.
        /// </summary>
        private Dictionary<EquipmentType, ArmorSlot> armorTypeToSlot;
        private IAsideEquipment asideEq;

        public CharInventory(InventoryMaker maker, IBodyParameters bodyParams)
        {
            // Each armor slot and the weapon slot get their own stash for stored items. The weapon
            // slot also gets a NullWeapon built from the body parameters.
            Helmet = new ArmorSlot(maker.HelmetTpl, new Stash<Armor>());
            Armor = new ArmorSlot(maker.ArmorTpl, new Stash<Armor>()); 
            Leggings = new ArmorSlot(maker.LeggingsTpl, new Stash<Armor>()); 
            Weapon = new WeaponSlot(maker.WeaponTpl, new Stash<IWeapon>(), new NullWeapon(bodyParams)); 
            Shield = new ShieldSlot(maker.ShieldTpl);
            Javelin = new JavelinSlot(maker.JavelinTpl);
            // Has to run after the three armor slots exist, because the lookup reads their EqType.
            // Two armor templates with the same EqType would make the dictionary initializer throw
            // ArgumentException.
            InitArmorTypeToSlot();
            // Until AsideEq is set, PutAsideEquipment and RestoreEquipment do nothing.
            asideEq = new NullAsideEquipment();
        }

        public ArmorSlot Helmet { get => helmet; private set => helmet = value; }
        public ArmorSlot Armor { get => armor; private set => armor = value; }
        public ArmorSlot Leggings { get => leggings; private set => leggings = value; }
        public WeaponSlot Weapon { get => weapon; private set => weapon = value; }
        public ShieldSlot Shield { get => shield; private set => shield = value; }
        public JavelinSlot Javelin { get => javelin; private set => javelin = value; }
        /// <summary>
        /// Write-only from outside, so callers can swap the aside strategy but not read it back.
        /// </summary>
        public IAsideEquipment AsideEq { private get => asideEq; set => asideEq = value; }

        public bool WearArmor(Armor armor)
        {
             // Returns whatever the chosen slot's Wear reports. Armor whose EqType matches none of
             // the three slots makes the lookup throw KeyNotFoundException.
             return GetArmorSlot(armor).Wear(armor);
        }

        public bool WieldWeapon(IWeapon wpn)
        {
            return Weapon.Wield(wpn);
        }

        public void HoldShield(Shield shield)
        {
            Shield.HeldShield = shield;
        }

        public ArmorSlot GetArmorSlot(Armor armor)
        {
            return armorTypeToSlot[armor.EqType];
        }

        public void CarryJavelins(int carriedNum)
        {
            Javelin.Javelins = carriedNum;
        }

        public void ConsumeJavelin()
        {
            // Lowers the count by one each call and does not check it first.
            Javelin.Javelins--;
        }

        public void ToStorage(Armor armor)
        {
            // Picks the slot the same way WearArmor does, so it throws the same way for an
            // unmapped type.
            armorTypeToSlot[armor.EqType].Store(armor);
        }

        public void ToStorage(IWeapon wpn)
        {
             weapon.Store(wpn);
        }

        public void PutAsideEquipment()
        {
            asideEq.PutAside(this);
        }

        public void RestoreEquipment()
        {
            asideEq.Restore(this);
        }

        /// <summary>
        /// Clears the equipped items first, then the stashes, then any set-aside items. The javelin
        /// slot is not changed here.
        /// </summary>
        public void ClearAll()
        {
            Helmet.Clear();
            Armor.Clear();
            Leggings.Clear();
            Weapon.Clear();
            Shield.Clear();
            Helmet.Stash.Clear();
            Armor.Stash.Clear();
            Leggings.Stash.Clear();
            Weapon.Stash.Clear();
            asideEq.ClearAll();
        }

        private void InitArmorTypeToSlot()
        {
            armorTypeToSlot = new Dictionary<EquipmentType, ArmorSlot>
            {
                { Helmet.EqType, Helmet },
                { Armor.EqType, Armor },
                { Leggings.EqType, Leggings }
            };
        }
    }
}
