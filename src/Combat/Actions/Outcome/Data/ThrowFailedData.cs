/*
 * Result of a failed throw, fixed at construction. ThrowFailedOutcomeApplier takes the javelin,
 * fatigue cost and, on a failed approach, the stance loss from Attacker.
 */
using Vellezo.Rlcs.Characters;

namespace Vellezo.Rlcs.Combat.Actions.Outcome.Data
{
    public class ThrowFailedData
    {
        private ICharacter attacker;
        private ICharacter target;
        private ICharacter approacher;
        private bool failedApproach;
        private float stanceLoss;
        private int fatigueCost;

        /// <summary>
        /// Three ICharacter parameters come first, in the order attacker, target, approacher; a
        /// swap among them still compiles.
        /// </summary>
        public ThrowFailedData(ICharacter attacker,
            ICharacter target,
            ICharacter approacher,
            bool failedApproach,
            float stanceLoss,
            int fatigueCost)
        {
            Attacker = attacker;
            Target = target;
            Approacher = approacher;
            FailedApproach = failedApproach;
            StanceLoss = stanceLoss;
            FatigueCost = fatigueCost;
        }

        public ICharacter Attacker
        {
            get => attacker;
            private set => attacker = value;
        }

        public ICharacter Target
        {
            get => target;
            private set => target = value;
        }

        /// <summary>
        /// A character separate from Attacker and Target, stored alongside the approach result.
        /// </summary>
        public ICharacter Approacher
        {
            get => approacher;
            private set => approacher = value;
        }

        /// <summary>
        /// When true, the applier takes StanceLoss from the attacker and flags the attacker as
        /// attacked.
        /// </summary>
        public bool FailedApproach
        {
            get => failedApproach;
            private set => failedApproach = value;
        }

        public float StanceLoss
        {
            get => stanceLoss;
            private set => stanceLoss = value;
        }

        public int FatigueCost
        {
            get => fatigueCost;
            private set => fatigueCost = value;
        }
    }
}
