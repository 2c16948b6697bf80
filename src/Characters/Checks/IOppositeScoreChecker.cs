/*
 * Pits one side's mean value and stats against an opponent's, either as a probability or as a
 * random pass or fail.
 */
using Vellezo.Rlcs.Characters.Stats;
using Vellezo.Rlcs.Rng;

namespace Vellezo.Rlcs.Characters.Checks {
    public interface IOppositeScoreChecker {
        float CheckProbability(float currentMeanVal, float opposingMeanVal, StatSet currentStats, StatSet opposingStats);
        bool Check(float currentMeanVal, float opposingMeanVal, StatSet currentStatSet, StatSet opposingStatSet, IRandom random);
    }
}
