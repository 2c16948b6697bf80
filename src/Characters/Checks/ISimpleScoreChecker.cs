/*
 * Tests a mean value and stats against a fixed difficulty, either as a probability or as a random
 * roll.
 */
using Vellezo.Rlcs.Characters.Stats;
using Vellezo.Rlcs.Rng;

namespace Vellezo.Rlcs.Characters.Checks {
    public interface ISimpleScoreChecker {
        float CheckProbability(float currentMeanVal, int difficulty, StatSet currentStats);
        bool Check(float currentMeanVal, int difficulty, StatSet currentStats, IRandom random);
    }
}
