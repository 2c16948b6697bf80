/*
 * Declares IWeapon, an IItem with combat stats: a damage range, reach, anti-armor, handiness,
 * crafting and material quality, a skill type and an IsReal flag. IWeaponQuality carries only the
 * two quality values, with the same names as on IWeapon. IItemsDatabase.GetWeapon takes it as
 * input.
 */
using Vellezo.Rlcs.Characters.Skills;
using Vellezo.Rlcs.Combat.Fighters.Details.Reach;
using Vellezo.Rlcs.Combat.Settings;

namespace Vellezo.Rlcs.Equipment.Weapons
{
    public interface IWeapon : IItem
    {
        int AntiArmor { get; }
        int CraftingQuality { get; }
        float Handiness { get; }
        int MaterialQuality { get; }
        int MaxDamage { get; }
        int MinDamage { get; }
        int Reach { get; }
        WeaponSkillType SkillType { get; }
        bool IsReal { get; }

        /// <summary>
        /// Builds a penalty tracker from spatial settings and a flag telling whether the space is
        /// enclosed.
        /// </summary>
        IEnclosedExemptPenaltyTracker MakeEnclosedExemptPenaltyTracker(ISpatialSettings spatialSettings, bool isEnclosedSpace);
    }

    /// <summary>
    /// 
    /// PATTERNS: ADAPTER
    /// </summary>
    public interface IWeaponQuality
    {
        int CraftingQuality { get; }
        int MaterialQuality { get; }
    }
}
