/*
 * Pairs the character who performed an action with the fatigue cost it paid, both fixed at
 * construction. The failed recover and failed respite depictors read only Performer from it, to
 * find the depiction to animate.
 */
using Vellezo.Rlcs.Characters;

namespace Vellezo.Rlcs.Combat.Actions.Outcome.Data
{
    public class FatigueActionData
    {
        private ICharacter performer;
        private int fatigueCost;

        public FatigueActionData(ICharacter performer, int fatigueCost)
        {
            Performer = performer;
            FatigueCost = fatigueCost;
        }

        public ICharacter Performer
        {
            get
            {
                return performer;
            }

            private set
            {
                performer = value;
            }
        }

        public int FatigueCost
        {
            get
            {
                return fatigueCost;
            }

            private set
            {
                fatigueCost = value;
            }
        }
    }
}
