/*
 * Declares loot taken from defeated characters: weapons, armors and a money equivalent, with
 * IsEmpty for a quick check and PlunderDefeated taking a defeated character.
 */
using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.Equipment.Armors;
using Vellezo.Rlcs.Equipment.Weapons;
using System.Collections.Generic;


namespace Vellezo.Rlcs.Combat.Looting
{
    public interface ILoot
    {
        bool IsEmpty { get;  }

        IEnumerable<IWeapon> ContainedWeapons { get; }
        IEnumerable<Armor> ContainedArmors { get; }
        int MoneyEquivalent { get; }

        void PlunderDefeated(ICharacter defeated);
    }
}
