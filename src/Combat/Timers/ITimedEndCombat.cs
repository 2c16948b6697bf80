/*
 * Decides when a timed combat ends: a round-limit check, an almost-reached check that uses round
 * settings, and the narration shown on reaching the limit.
 */
using Vellezo.Rlcs.Combat.Settings;
using Vellezo.Rlcs.Dialogue;

namespace Vellezo.Rlcs.Combat.Timers
{
    public interface ITimedEndCombat
    {
        Narration LimitReachedNarration { get; }
        bool IsRoundLimitReached(int currentRound);
        bool IsRoundLimitAlmostReached(int currentRound, IRoundLimitsSettings roundSettings);
    }
}
