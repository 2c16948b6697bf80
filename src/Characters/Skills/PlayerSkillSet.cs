/*
 * In this player skill set only short sword, shield and javelin are stored. Long sword, polearm
 * and axe/mace are computed on every read as the short sword value times a factor from
 * SkillsShortSwordComparison, and unarmed always reads 0. Stored values pass through the limits
 * enforcer, and the four computed skills throw InvalidOperationException when assigned. Because
 * the derived skills are read live, ShortSwordSkillChanged is also the only event raised when they
 * change.
 */
using System;
using UnityEngine;
using Vellezo.Rlcs.Characters.LimitsEnforcers;

namespace Vellezo.Rlcs.Characters.Skills
{
    /// <summary>
    /// Skillset for a player character.
    /// 
    /// Player's shortswords proficiency determines their other weapon skills.
    /// The other weapon types are dependent and mathematically "downgraded" from base short sword proficiency.
    /// </summary>
    public class PlayerSkillSet : ISkillSet
    {
        private int shortSword;
        private int shield;
        private int javelin;
        private SkillsShortSwordComparison comparison;
        private ICharacterLimitsEnforcer limitsEnforcer;

        public event EventHandler ShortSwordSkillChanged;
        public event EventHandler ShieldSkillChanged;

        public PlayerSkillSet(ISkillsInitializer initializer, SkillsShortSwordComparison comparison, ICharacterLimitsEnforcer limitsEnforcer)
        {
            this.comparison = comparison;
            this.limitsEnforcer = limitsEnforcer;
            Init(initializer);
        }

        /// <summary>
        /// Derived values are floored and are not passed through the limits enforcer.
        /// </summary>
        public int AxeMace { get => ValueByComparison(shortSword, comparison.AxeMace); set => throw new InvalidOperationException(); }

        public int Javelin
        {
            get => javelin;
            // Javelin is limited like Shield but raises no event.
            set => javelin = limitsEnforcer.EnforceLimits(value);
        }

        public int LongSword { get => ValueByComparison(shortSword, comparison.LongSword); set => throw new InvalidOperationException(); }
        public int Polearm { get => ValueByComparison(shortSword, comparison.Polearm); set => throw new InvalidOperationException(); }

        public int Shield
        {
            get => shield;
            set
            {
                shield = limitsEnforcer.EnforceLimits(value);
                ShieldSkillChanged?.Invoke(this, null);
            }
        }

        public int ShortSword
        {
            get => shortSword;
            set
            {
                shortSword = limitsEnforcer.EnforceLimits(value);
                ShortSwordSkillChanged?.Invoke(this, null);
            }
        }

        public int Unarmed { get => 0; set => throw new InvalidOperationException(); }

        public void OverrideSkills(ISkillsInitializer newSkills)
        {
            Init(newSkills);
        }

        public int WeaponSkill(WeaponSkillType skillType)
        {
            return SkillTypeMatcher.SkillValue(this, skillType);
        }

        /// <summary>
        /// Reads only ShortSword, Shield and Javelin from the initializer, so any other values it
        /// provides are ignored. The ShortSword and Shield assignments raise their events here.
        /// </summary>
        private void Init(ISkillsInitializer initializer)
        {
            ShortSword = initializer.ShortSword;
            Shield = initializer.Shield;
            Javelin = initializer.Javelin;
        }

        /// <summary>
        /// Mathf.FloorToInt rounds down: a shortSword of 57 with a factor of 0.8 gives 45.6, which
        /// is returned as 45.
        /// </summary>
        private int ValueByComparison(int skillValue, float comparisonValue)
        {
            return Mathf.FloorToInt(skillValue * comparisonValue);
        }
    }
}
