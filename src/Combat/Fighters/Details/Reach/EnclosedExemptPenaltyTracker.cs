/*
 * Counts down a penalty that Hit starts, lasting 2 ticks in an enclosed space and 3 in the open.
 * Each TimeTick shortens it by one while the fighter keeps being attacked, and clears it at once
 * otherwise. IsUnderPenalty holds while the count is above zero.
 */
using UnityEngine;

namespace Vellezo.Rlcs.Combat.Fighters.Details.Reach
{
    /// <summary>
    /// Tracks the enclosed exempt penalty status
    /// </summary>
    public class EnclosedExemptPenaltyTracker : IEnclosedExemptPenaltyTracker
    {
        public bool IsUnderPenalty => penaltyRemainingTime > 0;

        private int penaltyRemainingTime;

        private bool isEnclosed;

        private const int ENCLOSED_SPACE_TIME = 2;
        private const int OPEN_SPACE_TIME = 3;

        public EnclosedExemptPenaltyTracker(bool isEnclosed)
        {
            this.isEnclosed = isEnclosed;
        }

        public void Hit()
        {
            penaltyRemainingTime = isEnclosed ? ENCLOSED_SPACE_TIME : OPEN_SPACE_TIME;
        }

        public void TimeTick(bool wasAttackedSinceLastAction)
        {
            if (wasAttackedSinceLastAction)
            {
                penaltyRemainingTime = Mathf.Max(0, penaltyRemainingTime - 1);
            }
            else
            {
                penaltyRemainingTime = 0;
            }
        }
    }
}
