/*
 * Bundles the three parts of one possible exercise gain: an executor that rolls for success, an
 * improver to apply when it succeeds, and a message maker for the text shown then. Its success
 * chance is read straight from the executor.
 */
using Vellezo.Rlcs.Lull.Exercise.Executors;
using Vellezo.Rlcs.Lull.Exercise.Improvers;
using Vellezo.Rlcs.Lull.Exercise.MessageMakers;

namespace Vellezo.Rlcs.Lull.Exercise.Handlers
{
    public class PotentialBenefit
    {

        public PotentialBenefit(IExerciseExecutor executor, IExerciseImprover improver, IImprovementMessageMaker improvementMessageMaker)
        {
            Executor = executor;
            Improver = improver;
            ImprovementMessageMaker = improvementMessageMaker;
        }

        public IExerciseExecutor Executor { get; private set; }
        public IExerciseImprover Improver { get; private set; }
        public IImprovementMessageMaker ImprovementMessageMaker { get; private set; }

        public float SuccessChance()
        {
            return Executor.SuccessChance();
        }



    }
}
