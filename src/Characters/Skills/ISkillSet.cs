/*
 * Declares a character's seven mutable skill values, with change events for the short-sword and
 * shield skills only, a lookup by weapon type, and a bulk replace from a read-only initializer
 * with the same seven values.
 */
using System;

namespace Vellezo.Rlcs.Characters.Skills
{
    public interface ISkillSet
    {
        event EventHandler ShortSwordSkillChanged;
        event EventHandler ShieldSkillChanged;

        int AxeMace { get; set;  }
        int Javelin { get; set; }
        int LongSword { get; set; }
        int Polearm { get; set; }
        int Shield { get; set; }
        int ShortSword { get; set;  }
        int Unarmed { get; set; }

        /// <summary>
        /// WeaponSkillType has no Shield or Unarmed member, so this lookup cannot return those two
        /// skills.
        /// </summary>
        int WeaponSkill(WeaponSkillType skillType);

        void OverrideSkills(ISkillsInitializer newSkills);
    }

    public interface ISkillsInitializer
    {
        int ShortSword { get; }
        int LongSword { get; }
        int Polearm { get; }
        int AxeMace { get; }
        int Javelin { get; }
        int Shield { get; }
        int Unarmed { get; }
    }
}
