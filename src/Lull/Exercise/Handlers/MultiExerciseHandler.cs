/*
 * Runs one exercise attempt as a set of separate benefit rolls and returns the lines of text to
 * show. Each PotentialBenefit is rolled with the shared random generator, and each success applies
 * its improvement and appends its message. The list is then prefixed with the main message and a
 * success or failure line. A last feedback line is built from the combined chance that at least
 * one benefit succeeds.
 */
using System.Collections.Generic;
using Vellezo.Rlcs.Dialogue;
using Vellezo.Rlcs.Interface.Localization;
using Vellezo.Rlcs.Lull.Exercise.Executors;
using Vellezo.Rlcs.Lull.Exercise.Feedback;
using Vellezo.Rlcs.Lull.Exercise.FailureRecorders;
using Vellezo.Rlcs.Lull.Exercise.Improvers;
using Vellezo.Rlcs.Lull.Exercise.MessageMakers;
using Vellezo.Rlcs.Rng;

namespace Vellezo.Rlcs.Lull.Exercise.Handlers
{
    public class MultiExerciseHandler : IExerciseHandler
    {
        private IEnumerable<PotentialBenefit> potentialBenefits;
        private IExerciseFeedbackMaker feedbackMaker;
        private IExerciseFailureRecorder failureRecorder;

        public MultiExerciseHandler(IEnumerable<PotentialBenefit> potentialBenefits,
            IExerciseFeedbackMaker feedbackMaker, IExerciseFailureRecorder failureRecorder)
        {
            this.potentialBenefits = potentialBenefits;
            this.feedbackMaker = feedbackMaker;
            this.failureRecorder = failureRecorder;
        }

        /// <summary>
        /// Output order is main message, success or failure line, one line per successful benefit
        /// in enumeration order, then feedback; the two Insert(0, …) calls run in reverse so the
        /// main message ends up first.
        /// </summary>
        public IEnumerable<string> RunExercise(ExerciseTextFeedback messageSettings)
        {
             
            IList<string> retVal = new List<string>();
            ILocalizer localizer = TranslationLocator.Translator;
            var random = RandomLocator.RandomGenerator;

            bool oneIsSuccess = false;
            foreach (var pb in potentialBenefits)
            {
                if (pb.Executor.Execute(random))
                {
                    oneIsSuccess = true;
                    pb.Improver.Improve();
                    retVal.Add(pb.ImprovementMessageMaker.MakeMessage(localizer));
                }
            }

            if (oneIsSuccess)
            {
                retVal.Insert(0, localizer.LocalizeKey(messageSettings.SuccessMessage));
            }
            else
            {
                retVal.Insert(0, localizer.LocalizeKey(messageSettings.FailureMessage));
                // A failure is recorded only when not a single benefit succeeded.
                failureRecorder.RegisterFailure();
            }

            retVal.Insert(0, localizer.LocalizeKey(messageSettings.MainMessage));
            // Product of each benefit's failure chance, treating them as independent, so one minus
            // it is the chance of at least one success: chances 0.5 and 0.2 give 0.5 × 0.8 = 0.4,
            // and the feedback receives 0.6. With no benefits the product stays 1 and the feedback
            // receives 0.
            float failureProbabilityIfAnyFailsIsFailure = 1;
            foreach (PotentialBenefit pb in potentialBenefits)
            {
                failureProbabilityIfAnyFailsIsFailure *= 1-pb.SuccessChance();
            }
            retVal.Add(feedbackMaker.MakeFeedback(1-failureProbabilityIfAnyFailsIsFailure, localizer));
            
            return retVal;
        }

        
    }
}
