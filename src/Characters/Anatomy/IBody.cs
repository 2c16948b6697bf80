/*
 * Describes a body: its parts, the parts offered for selection, its natural parameters and its
 * multi-action setup.
 */
using System.Collections.Generic;

namespace Vellezo.Rlcs.Characters.Anatomy {
    public interface IBody {
        IEnumerable<BodyPartType> Parts { get; }
        IEnumerable<BodyPartType> PartsForSelection { get; }
        IBodyParameters NaturalParameters { get; }
        IMultiActionSetup MultiActionSetup { get; }
    }
}
