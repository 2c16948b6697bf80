/*
 * No-op round limit: it has no limit narration and reports the limit as neither reached nor almost
 * reached for any round or settings.
 */
using Vellezo.Rlcs.Combat.Settings;
using Vellezo.Rlcs.Dialogue;
using Vellezo.Rlcs.Rng;

namespace Vellezo.Rlcs.Combat.Timers
{
    public class NullTimedEndCombat : ITimedEndCombat
    {
        public Narration LimitReachedNarration => null;

        public bool IsRoundLimitReached(int currentRound)
        {
            return false;
        }


        public bool IsRoundLimitAlmostReached(int currentRound, IRoundLimitsSettings roundSettings)
        {
            return false;
        }
    }
}
