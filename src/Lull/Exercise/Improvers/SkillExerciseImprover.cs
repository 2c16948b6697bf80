/*
 * Skill counterpart of the attribute improver: it keeps one skill set and one action, and each
 * Improve call runs that action on that set.
 */
using System;
using Vellezo.Rlcs.Characters.Skills;

namespace Vellezo.Rlcs.Lull.Exercise.Improvers
{
    public class SkillExerciseImprover : IExerciseImprover
    {
        private ISkillSet skills;
        private Action<ISkillSet> improver;

        public SkillExerciseImprover(ISkillSet skills, Action<ISkillSet> improver)
        {
            this.skills = skills;
            this.improver = improver;
        }

        public void Improve()
        {
            improver(skills);
        }
    }
}
