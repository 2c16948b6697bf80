/*
 * Holds the loot lists and money. The lists passed in are kept and changed in place, so the
 * caller's lists grow with each add.
 */
using System.Collections.Generic;
using Vellezo.Rlcs.Equipment.Armors;
using Vellezo.Rlcs.Equipment.Weapons;

namespace Vellezo.Rlcs.Combat.Looting
{
    public class LootContainer : ILootContainer
    {
        private List<IWeapon> weapons;
        private List<Armor> armors;
        private int moneyEquivalent;

        public LootContainer(List<IWeapon> weapons, List<Armor> armors, int moneyEquivalent)
        {
            this.weapons = weapons;
            this.armors = armors;
            this.moneyEquivalent = moneyEquivalent;
        }

        public IEnumerable<IWeapon> Weapons => weapons;
        public IEnumerable<Armor> Armors => armors;
        public int MoneyEquivalent => moneyEquivalent;

        /// <summary>
        /// Weapons whose IsReal is false are dropped without error.
        /// </summary>
        public void AddWeapon(IWeapon weapon)
        {
            if (weapon.IsReal)
            {
                weapons.Add(weapon);
            }
        }

        public void AddWeapons(IEnumerable<IWeapon> weapons)
        {
            foreach (var weapon in weapons)
            {
                AddWeapon(weapon);
            }
        }

        /// <summary>
        /// Null armors are skipped here, but entries in the list passed to the constructor are not
        /// checked.
        /// </summary>
        public void AddArmor(Armor armor)
        {
            if (armor != null)
            {
                armors.Add(armor);
            }
        }

        public void AddArmors(IEnumerable<Armor> armors)
        {
            foreach (var armor in armors)
            {
                AddArmor(armor);
            }
        }

        /// <summary>
        /// There is no bounds check: a negative quantity lowers the total, so 30 plus -50 gives
        /// -20.
        /// </summary>
        public void AddMoneyEquivalent(int quantity)
        {
            moneyEquivalent += quantity;
        }
    }
}
