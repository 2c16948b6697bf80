/*
 * Result of a failed feint, read by FeintFailedOutcomeApplier. All values are set once by the
 * constructor through private setters. Resisted is derived rather than stored.
 */
using Vellezo.Rlcs.Characters;

namespace Vellezo.Rlcs.Combat.Actions.Outcome.Data
{
    public class FeintFailedData
    {
        private ICharacter performer;
        private ICharacter defender;
        private int fatigueCost;
        private float stanceLoss;

        /// <summary>
        /// Takes stanceLoss before fatigueCost, the reverse of the property order below.
        /// </summary>
        public FeintFailedData(
            ICharacter performer,
            ICharacter defender,
            float stanceLoss,
            int fatigueCost)
        {
            Performer = performer;
            Defender = defender;
            StanceLoss = stanceLoss;
            FatigueCost = fatigueCost;
        }

        public ICharacter Performer
        {
            get => performer;
            private set => performer = value;
        }

        public ICharacter Defender
        {
            get => defender;
            private set => defender = value;
        }

        public int FatigueCost
        {
            get => fatigueCost;
            private set => fatigueCost = value;
        }

        /// <summary>
        /// Derived from StanceLoss: 0 gives false and 0.5 gives true. The applier uses it to decide
        /// whether the defender loses stance.
        /// </summary>
        public bool Resisted => StanceLoss > 0;

        public float StanceLoss
        {
            get => stanceLoss;
            private set => stanceLoss = value;
        }
    }
}
