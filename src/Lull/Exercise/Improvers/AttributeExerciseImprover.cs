/*
 * Applies an improvement to an attribute set by running a supplied action on it, so what actually
 * changes is decided entirely by the caller's delegate.
 */
using System;
using Vellezo.Rlcs.Characters.Attributes;

namespace Vellezo.Rlcs.Lull.Exercise.Improvers
{
    class AttributeExerciseImprover : IExerciseImprover
    {
        private IAttributeSet attributes;
        private Action<IAttributeSet> improver;

        public AttributeExerciseImprover(IAttributeSet attributes, Action<IAttributeSet> improver)
        {
            this.attributes = attributes;
            this.improver = improver;
        }

        public void Improve()
        {
            improver(attributes);
        }
    }
}
