using System;

namespace Vellezo.Rlcs.Characters.Skills
{
    /// <summary>
    /// Matches a chracter skillset with a certain desired weapon skill type 
    /// and returns their current value.
    /// </summary>
    internal static class SkillTypeMatcher
    {
        internal static int SkillValue(ISkillSet skills, WeaponSkillType skillType)
        {
            switch (skillType)
            {
                case WeaponSkillType.AxeMace: return skills.AxeMace;
                case WeaponSkillType.Javelin: return skills.Javelin;
                case WeaponSkillType.LongSword: return skills.LongSword;
                case WeaponSkillType.Polearm: return skills.Polearm;
                case WeaponSkillType.ShortSword: return skills.ShortSword;
                // None stands for fighting without a weapon and maps to Unarmed.
                case WeaponSkillType.None: return skills.Unarmed;
                // Any new WeaponSkillType member needs its own case, or reading it throws here.
                default: throw new ArgumentOutOfRangeException("Unrecognized weapon skill type");
            }
        }
    }
}
