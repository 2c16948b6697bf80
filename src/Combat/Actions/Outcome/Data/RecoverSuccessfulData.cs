/*
 * Result of a successful recover: the performer, the stance they regain and the fatigue they pay.
 * These are fixed at construction.
 */
using Vellezo.Rlcs.Characters;

namespace Vellezo.Rlcs.Combat.Actions.Outcome.Data
{
    public class RecoverSuccessfulData
    {
        private ICharacter performer;
        private float stanceRecovered;
        private int fatigueCost;
        private bool isUndisturbed;

        public RecoverSuccessfulData(ICharacter performer,
            float stanceRecovered,
            int fatigueCost,
            bool isUndisturbed)
        {
            Performer = performer;
            StanceRecovered = stanceRecovered;
            FatigueCost = fatigueCost;
            IsUndisturbed = isUndisturbed;
        }

        public ICharacter Performer
        {
            get => performer;
            private set => performer = value;
        }

        public float StanceRecovered
        {
            get => stanceRecovered;
            private set => stanceRecovered = value;
        }

        public int FatigueCost
        {
            get => fatigueCost;
            private set => fatigueCost = value;
        }

        /// <summary>
        /// Unlike the other values here, this one has a public setter, so it can change after
        /// construction.
        /// </summary>
        public bool IsUndisturbed
        {
            get => isUndisturbed;
            set => isUndisturbed = value;
        }
    }
}
