/*
 * Maps a fighter's skills, and for some actions their equipment and attributes, to the base value
 * of each combat action. Attack and feint read the skill for the held weapon's type, throw reads
 * Javelin and knockdown reads Shield. Defense depends on whether a shield is held and on the
 * phalanx flag.
 */
using Vellezo.Rlcs.Characters.Attributes;
using Vellezo.Rlcs.Characters.Skills;
using Vellezo.Rlcs.Combat.Fighters;
using Vellezo.Rlcs.Inventory;

namespace Vellezo.Rlcs.Combat.ScoreCalculators
{
    public static class CombatBaseValueCalculator
    {
        public static float AttackBaseValue(ISkillSet skills, CharInventory inventory)
        {
            return skills.WeaponSkill(inventory.Weapon.HeldWeapon.SkillType);
        }
        public static float ThrowBaseValue(ISkillSet skills)
        {
            return skills.Javelin;
        }
        public static float FeintBaseValue(ISkillSet skills, CharInventory inventory)
        {
            return AttackBaseValue(skills, inventory);
        }
        public static float KnockdownBaseValue(ISkillSet skills)
        {
            return skills.Shield;
        }
        /// <summary>
        /// A held shield always gives the Shield skill. Without one, a phalanx fighter gets the raw
        /// weapon skill. Anyone else gets the weapon skill scaled by the mean of Quickness and
        /// Coordination over maxAttribute. For example, skill 60 with Quickness 40, Coordination 60
        /// and maxAttribute 100 gives 60 × 0.5 = 30.
        /// </summary>
        public static float DefenseBaseValue(IFighter fighter, IAttributeSet attributes, ISkillSet skills, CharInventory inventory, int maxAttribute)
        {
            if (inventory.Shield.HeldShield != null)
            {
                return skills.Shield;
            }
            else
            {
                int weaponSkill = skills.WeaponSkill(inventory.Weapon.HeldWeapon.SkillType);
                if (fighter.IsPhalanx)
                {
                    return weaponSkill;
                }
                else
                {
                    // The 2f makes the division floating-point, so the coefficient keeps its
                    // fraction.
                    float attrCoeff = (attributes.Quickness + attributes.Coordination) / 2f / maxAttribute;
                    return weaponSkill * attrCoeff;
                }
            }
        }
    }
}
