/*
 * Runs an exercise with a supplied random source and returns whether it succeeded, and reports its
 * success chance.
 */
using Vellezo.Rlcs.Rng;

namespace Vellezo.Rlcs.Lull.Exercise.Executors
{
    /// <summary>
    /// 
    /// PATTERNS: STRATEGY
    /// </summary>
    public interface IExerciseExecutor
    {
        bool Execute(IRandom random);
        float SuccessChance();
    }
}
