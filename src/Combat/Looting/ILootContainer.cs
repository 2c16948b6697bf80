/*
 * Declares a container of weapons, armors and a money equivalent, filled one item at a time, by
 * sequence, or by adding money. The interface exposes no removal.
 */
using Vellezo.Rlcs.Equipment.Armors;
using Vellezo.Rlcs.Equipment.Weapons;
using System.Collections.Generic;


namespace Vellezo.Rlcs.Combat.Looting
{
    public interface ILootContainer
    {
        IEnumerable<IWeapon> Weapons { get; }
        IEnumerable<Armor> Armors { get; }
        int MoneyEquivalent { get; }

        void AddArmor(Armor armor);
        void AddArmors(IEnumerable<Armor> armors);
        void AddWeapon(IWeapon weapon);
        void AddWeapons(IEnumerable<IWeapon> weapons);
        void AddMoneyEquivalent(int quantity);
    }
}
