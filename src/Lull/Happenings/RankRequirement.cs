using System;
using UnityEngine;

namespace Vellezo.Rlcs.Lull.Happenings
{
    /// <summary>
    /// A <c>RankRequirement</c> is used to check whether a player has a sufficient rank to access a certain
    /// happening. Test via <c>IsSatisfied(int)</c> to check if a player's current rank is sufficient.
    /// </summary>
    [Serializable]
    public class RankRequirement
    {
        [SerializeField] private RankRequirementType reqType;
        [SerializeField] private int rank;

        /// <summary>
        /// Checks if a player reached the required rank.
        /// </summary>
        /// <param name="currentRank">Rank of the player to check.</param>
        /// <returns><c>True</c> if the test is successfully passed, <c>False</c> if the player does not reach the required rank.</returns>
        public bool IsSatisfied(int currentRank)
        {
            // Any type other than AtLeast or AtMost requires an exact match. Example: rank 3 with
            // AtLeast accepts 3 and above; with AtMost it accepts 3 and below.
            switch (reqType)
            {
                case RankRequirementType.AtLeast:
                    return currentRank >= rank;
                case RankRequirementType.AtMost:
                    return currentRank <= rank;
                default:
                    return currentRank == rank;
            }
        }
    }
}
