/*
 * Computes the armor covering a body part, given the maximum cover allowed.
 */
using Vellezo.Rlcs.Equipment.Armors.Cover;

namespace Vellezo.Rlcs.Characters.Anatomy {
    public interface ICoverCalculator {
        CoveringArmor CalculateCover(BodyPartType bodyPart, float maxCoverAllowed);
    }
}
