/*
 * Inspector-set minimum distances from the player's start, read by SquareDistanceChecker when the
 * map decides which subgrids can hold settlements or rich areas.
 */
using UnityEngine;

namespace Vellezo.Rlcs.Foraging
{
    public class ForagingMapDistanceSet : ScriptableObject
    {
        [SerializeField]
        [Tooltip("Minimum distance between player starting point and settlements")]
        private int startToSettlementMin;

        [SerializeField]
        [Tooltip("Minimum distance between player starting point and rich areas")]
        private int startToRichAreaDistance;

        public int StartToSettlementMin { get { return startToSettlementMin; } }
        public int StartToRichAreaDistance { get { return startToRichAreaDistance; } }

        private void OnValidate()
        {

        }
    }
}
