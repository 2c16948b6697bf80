/*
 * Declares outcome enums and a checker with two tests. One is a pass-or-fail check against low,
 * average and high marks. The other is a three-way check returning Bad, Neutral or Good, valued
 * -1, 0 and 1.
 */
using Vellezo.Rlcs.Characters.Stats;
using Vellezo.Rlcs.Rng;

namespace Vellezo.Rlcs.Characters.Checks {
    public enum FirstThrowOnTargetOutcome {
        Nothing = 0,
        Wounded = 1,
        ShieldBroken = 2,
        Killed = 3
    }

    public enum EventOutcome {
        Bad = -1,
        Neutral = 0,
        Good = 1,
    }

    public interface IComplexScoreChecker {
        bool IntervalCheck(float currentMeanVal, int low, int average, int high, StatSet stats, IRandom random);
        EventOutcome ThreeWayCheck(int currentSumVal, int low, int average, int high, StatSet stats, IRandom random);
    }
}
