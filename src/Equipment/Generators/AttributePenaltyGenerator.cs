/*
 * Asset that may lower an armor attribute penalty by chance, one point per successful roll.
 */
using Vellezo.Rlcs.Rng;
using UnityEngine;

namespace Vellezo.Rlcs.Equipment.Generators
{
    [CreateAssetMenu(fileName = "AttributePenaltyGenerator", menuName = "Rlcs/Equipment/Generators/AttributePenalties")]
    public class AttributePenaltyGenerator : ScriptableObject
    {
        [SerializeField]
        [Tooltip("The penalty will never be below this value")]
        private int minPenalty;
        [SerializeField]
        [Tooltip("Rarity of a single point penalty reduction. A reduction attempt will be repeated until either it fails or the minPenalty is reached")]
        private int reductionRarity;

        /// <summary>
        /// Each pass calls RollOneToN(reductionRarity) and subtracts one on success, stopping at
        /// the first failure or on reaching minPenalty. For base 3 and minPenalty 1, two successes
        /// give 1 with no third roll. A base at or below minPenalty is returned unchanged and is
        /// never raised.
        /// </summary>
        public int RollPenalty(int basePenaltyVal, IRandom random)
        {
            while (basePenaltyVal > minPenalty)
            {
                if (random.RollOneToN(reductionRarity))
                {
                    basePenaltyVal--;
                }
                else
                {
                    break;
                }
            }
            return basePenaltyVal;
        }
    }
}
