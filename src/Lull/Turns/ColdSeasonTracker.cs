/*
 * Works out from a turn number whether the cold season is on, and raises ColdSeasonChanged only
 * when that answer flips.
 */
using System;

using UnityEngine;
namespace Vellezo.Rlcs.Lull.Turns
{
    public class ColdSeasonTracker : MonoBehaviour
    {
        public event EventHandler<bool> ColdSeasonChanged;

        private int coldSeasonStart;
        private int coldSeasonEnd;
        private bool isColdSeason;

        public int ColdSeasonStart => coldSeasonStart;
        public int ColdSeasonEnd => coldSeasonEnd;

        public bool IsColdSeason => isColdSeason;

        public void InitSeason(int coldSeasonStart, int coldSeasonEnd)
        {
            this.coldSeasonStart = coldSeasonStart;
            this.coldSeasonEnd = coldSeasonEnd;
        }

        /// <summary>
        /// The range includes both ends: with start 5 and end 8, turns 5 to 8 are cold, and turn 9
        /// raises the event with false. The flag starts false and InitSeason sets no state, so a
        /// first call on a non-cold turn raises nothing.
        /// </summary>
        public void IsColdSeasonYet(int currentTurn)
        {
            bool coldSeason = (currentTurn >= coldSeasonStart && currentTurn <= coldSeasonEnd);

            if (isColdSeason != coldSeason)
            {
                isColdSeason = coldSeason;
                ColdSeasonChanged?.Invoke(this, isColdSeason);
            }
        }
    }
}
