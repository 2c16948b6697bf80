/*
 * Weapon kinds used to pick a skill; None has ordinal 0, so it is the default value.
 */
namespace Vellezo.Rlcs.Characters.Skills
{
    public enum WeaponSkillType
    {
        None,
        ShortSword,
        LongSword,
        Polearm,
        AxeMace,
        Javelin
    }
}
