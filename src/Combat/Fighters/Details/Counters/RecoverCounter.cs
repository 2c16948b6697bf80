/*
 * Counts failed recovers in consecutive actions of one fighter, driven by the fighter's action
 * events. Each ActionStarted clears the per-action flag, IncreaseConsecutiveFailures sets it, and
 * EndOfAction zeroes the count when no failure was recorded during that action. Example: two
 * actions in a row, each with a failure, give 2; a following action without one resets the count
 * to 0.
 */
using System;

namespace Vellezo.Rlcs.Combat.Fighters.Details.Counters
{
    /// <summary>
    /// Keeps count of consecutive recovers
    /// </summary>
    public class RecoverCounter : IRecoverCounter
    {
        public int ConsecutiveRecoversFailed => consecutiveRecoversFailed;

        private bool failedRecoverLastAction;

        private int consecutiveRecoversFailed;

        public RecoverCounter(IFighter fighter)
        {
            ResetCounter();

            fighter.ActionStarted += Fighter_ActionStarted;
            fighter.EndOfAction += Fighter_EndOfAction;
        }

        public void ResetCounter()
        {
            failedRecoverLastAction = false;
            consecutiveRecoversFailed = 0;
        }

        public void IncreaseConsecutiveFailures()
        {
            consecutiveRecoversFailed++;
            failedRecoverLastAction = true;
        }

        #region Private Methods

        private void Fighter_ActionStarted(object sender, EventArgs e)
        {
            failedRecoverLastAction = false;
        }

        private void Fighter_EndOfAction(object sender, EventArgs e)
        {
            if (!failedRecoverLastAction)
            {
                consecutiveRecoversFailed = 0;
            }
        }

        #endregion
    }
}
