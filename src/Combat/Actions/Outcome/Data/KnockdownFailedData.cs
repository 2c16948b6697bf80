/*
 * Result of a failed knockdown, set once by the constructor. It carries the stance losses for both
 * sides and the attacker's fatigue cost, which KnockdownFailedOutcomeApplier applies.
 */
using Vellezo.Rlcs.Characters;

namespace Vellezo.Rlcs.Combat.Actions.Outcome.Data
{
    public class KnockdownFailedData
    {
        private ICharacter attacker;
        private ICharacter defender;
        private float attackerStanceLoss;
        private float defenderStanceLoss;
        private int fatigueCost;

        /// <summary>
        /// Takes defenderStanceLoss before attackerStanceLoss, so passing them in the other order
        /// swaps which side loses stance.
        /// </summary>
        public KnockdownFailedData(
            ICharacter attacker,
            ICharacter defender,
            float defenderStanceLoss,
            float attackerStanceLoss,
            int fatigueCost)
        {
            Attacker = attacker;
            Defender = defender;
            DefenderStanceLoss = defenderStanceLoss;
            AttackerStanceLoss = attackerStanceLoss;
            FatigueCost = fatigueCost;
        }

        public ICharacter Attacker
        {
            get => attacker;
            private set => attacker = value;
        }

        public ICharacter Defender
        {
            get => defender;
            private set => defender = value;
        }

        public float DefenderStanceLoss
        {
            get => defenderStanceLoss;
            private set => defenderStanceLoss = value;
        }

        public float AttackerStanceLoss
        {
            get => attackerStanceLoss;
            private set => attackerStanceLoss = value;
        }

        /// <summary>
        /// True only for a positive defender stance loss. It reads the field directly, which
        /// matches the DefenderStanceLoss property.
        /// </summary>
        public bool Resisted => defenderStanceLoss > 0;

        public int FatigueCost
        {
            get => fatigueCost;
            private set => fatigueCost = value;
        }
    }
}
