/*
 * Cover calculator under which every body part gets zero cover: the result has a selector
 * returning 0 and no armor pieces.
 */
using Vellezo.Rlcs.Equipment.Armors.Cover;

namespace Vellezo.Rlcs.Characters.Anatomy
{
    public class NullCoverCalculator : ICoverCalculator
    {
        public CoveringArmor CalculateCover(BodyPartType bodyPart, float maxCoverAllowed)
        {
            return new CoveringArmor(armor => 0, maxCoverAllowed);
        }
    }
}
