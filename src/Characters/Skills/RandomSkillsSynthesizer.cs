using UnityEngine;
using Vellezo.Rlcs.Characters.Generators.Varieties;

namespace Vellezo.Rlcs.Characters.Skills
{
    /// <summary>
    /// Skill initializer using some existing skill initializer to base skils.
    /// Randomizes skills by applying randomization skill initializer onto existing skills.
    /// If randomized value couldn't be determined, skill value is left default.
    /// </summary>
    public class RandomSkillsSynthesizer : ISkillsInitializer
    {
        /// <summary>
        /// Any ISkillSet can serve as the base; a PlayerSkillSet base yields derived values and an
        /// Unarmed of 0.
        /// </summary>
        private ISkillSet defaultSkills;
        private ISkillsVariety randomizedSkills;

        public RandomSkillsSynthesizer(ISkillSet defaultSkills, ISkillsVariety randomizedSkills)
        {
            this.defaultSkills = defaultSkills;
            this.randomizedSkills = randomizedSkills;
        }

        public int ShortSword { get => GetSkillFinalValue(defaultSkills.ShortSword, randomizedSkills.ShortSword); }
        public int LongSword { get => GetSkillFinalValue(defaultSkills.LongSword, randomizedSkills.LongSword); }
        public int Polearm { get => GetSkillFinalValue(defaultSkills.Polearm, randomizedSkills.Polearm); }
        public int AxeMace { get => GetSkillFinalValue(defaultSkills.AxeMace, randomizedSkills.AxeMace); }
        public int Javelin { get => GetSkillFinalValue(defaultSkills.Javelin, randomizedSkills.Javelin); }
        public int Shield { get => GetSkillFinalValue(defaultSkills.Shield, randomizedSkills.Shield); }
        public int Unarmed { get => GetSkillFinalValue(defaultSkills.Unarmed, randomizedSkills.Unarmed); }

        /// <summary>
        /// A non-null variety replaces the default outright rather than adjusting it. RollValue is
        /// called again on every property read, so read each value once if a single result is
        /// needed.
        /// </summary>
        private int GetSkillFinalValue(int initialVal, ICharacterValueVariety variety)
        {
            if(variety != null)
            {
                return variety.RollValue();
            }
            return initialVal;
        }

    }
}
