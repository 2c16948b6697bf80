/*
 * Holds a round limit fixed at construction, together with the narration to show when that limit
 * is reached.
 */
using Vellezo.Rlcs.Combat.Settings;
using Vellezo.Rlcs.Dialogue;

namespace Vellezo.Rlcs.Combat.Timers
{
    public class TimedEndCombat : ITimedEndCombat
    {
        private int roundLimit;
        private Narration limitReachedNarration;


        public TimedEndCombat(int roundLimit, Narration limitReachedNarration)
        {
            this.roundLimit = roundLimit;
            this.limitReachedNarration = limitReachedNarration;
        }


        // Interface methods /////////////////////////////////////////////////
        public Narration LimitReachedNarration => limitReachedNarration;

        /// <summary>
        /// Matches only the exact limit round, so a round past the limit does not count as reached.
        /// </summary>
        public bool IsRoundLimitReached(int currentRound)
        {
            return currentRound == roundLimit;
        }


        /// <summary>
        /// Example: a limit of 10 with UrgeRoundsLeft of 2 gives true only at round 8.
        /// </summary>
        public bool IsRoundLimitAlmostReached(int currentRound, IRoundLimitsSettings roundSettings)
        {
            return currentRound + roundSettings.UrgeRoundsLeft == roundLimit;
        }
    }
}
