/*
 * Asset holding a lull's turn settings: the minimum and maximum turn count, the cold season's
 * start and end turns, and the turns at which pay is granted.
 */
using System.Collections.Generic;

using UnityEngine;
namespace Vellezo.Rlcs.Lull.Turns
{
    [CreateAssetMenu(fileName = "TurnInitLengthData", menuName = "Rlcs/Lull/TurnInitLengthData")]
    public class TurnInitLengthData : ScriptableObject
    {
        [Header("Settings")]
        [SerializeField] private int minTurns;
        [SerializeField] private int maxTurns;
        /// <summary>
        /// ColdSeasonTracker treats start and end as a range that includes both ends.
        /// </summary>
        [SerializeField,
         Tooltip("At this turn, the cold season will start. Use a value > maxTurns to prevent the cold season from starting")]
        private int coldSeasonStart;
        [SerializeField, Tooltip("At this turn, the cold season will end")]
        private int coldSeasonEnd;
        /// <summary>
        /// Listing a turn twice pays nothing extra, because PayHandler checks with Contains and
        /// pays once per matching turn.
        /// </summary>
        [SerializeField, Tooltip("Turns at which the player will receive half the year's pay")]
        private List<int> payTurns;

        public int MinTurns => minTurns;
        public int MaxTurns => maxTurns;
        public int ColdSeasonStart => coldSeasonStart;
        public int ColdSeasonEnd => coldSeasonEnd;

        public IEnumerable<int> PayTurns => payTurns;

        private void OnValidate()
        {

        }
    }
}
