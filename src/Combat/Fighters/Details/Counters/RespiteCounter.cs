/*
 * Tracks, per fighter, how many actions ended without a respite, plus a decaying score of recent
 * respites, both updated on each EndOfAction. Respited zeroes the streak, adds 1 to the score and
 * marks the current action so that its end is not counted as respite-less.
 */
using System;
using UnityEngine;

namespace Vellezo.Rlcs.Combat.Fighters.Details.Counters
{
    /// <summary>
    /// Keeps count of recovery-less combat actions
    /// </summary>
    public class RespiteCounter : IRespiteCounter
    {
        public int ConsecutiveNoRespites => consecutiveNoRespites;

        public int RecentRespitesInfluence => recentRespitesInfluence;

        private bool justRespited;

        private int consecutiveNoRespites;

        private int recentRespitesInfluence;

        public RespiteCounter(IFighter fighter)
        {
            ResetCounter();

            fighter.EndOfAction += Fighter_EndOfAction;
        }

        public void ResetCounter()
        {
            justRespited = false;
            consecutiveNoRespites = 0;
            recentRespitesInfluence = 0;
        }

        public void Respited()
        {
            justRespited = true;
            consecutiveNoRespites = 0;
            recentRespitesInfluence++;
        }

        #region Private Methods

        private void Fighter_EndOfAction(object sender, EventArgs e)
        {
            if (!justRespited)
            {
                consecutiveNoRespites++;
                // Prefix decrement, then a clamp: an influence of 2 becomes 1, and 0 stays at 0
                // rather than going negative.
                recentRespitesInfluence = Mathf.Max(--recentRespitesInfluence, 0);
            }
            else
            {
                justRespited = false;
            }
        }

        #endregion
    }
}
