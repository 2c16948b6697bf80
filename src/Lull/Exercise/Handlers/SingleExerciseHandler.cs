/*
 * Runs one exercise and returns its messages in a fixed order. First comes the localized main
 * message. Then, on success, the success text and the improvement message; on failure, the failure
 * text. Last comes feedback on the success chance. Success applies the improvement; failure is
 * reported to the failure recorder.
 */
using Vellezo.Rlcs.Interface.Localization;
using Vellezo.Rlcs.Lull.Exercise.Executors;
using Vellezo.Rlcs.Lull.Exercise.MessageMakers;
using Vellezo.Rlcs.Lull.Exercise.FailureRecorders;
using Vellezo.Rlcs.Lull.Exercise.Feedback;
using Vellezo.Rlcs.Lull.Exercise.Improvers;
using Vellezo.Rlcs.Rng;
using System.Collections.Generic;

namespace Vellezo.Rlcs.Lull.Exercise.Handlers
{
    public class SingleExerciseHandler : IExerciseHandler
    {
        IExerciseExecutor executor;
        IExerciseImprover improver;
        IImprovementMessageMaker improvementMessageMaker;
        IExerciseFeedbackMaker feedbackMaker;
        IExerciseFailureRecorder failureRecorder;

        public SingleExerciseHandler(IExerciseExecutor executor, IExerciseImprover improver, IImprovementMessageMaker improvementMessageMaker, IExerciseFeedbackMaker feedbackMaker, IExerciseFailureRecorder failureRecorder)
        {
            this.executor = executor;
            this.improver = improver;
            this.improvementMessageMaker = improvementMessageMaker;
            this.feedbackMaker = feedbackMaker;
            this.failureRecorder = failureRecorder;
        }

        public IEnumerable<string> RunExercise(ExerciseTextFeedback messageSettings)
        {
            // The translator is fetched once per run, so all messages in one run use the same one.
            ILocalizer translator = TranslationLocator.Translator;

            var returnedMessages = new List<string>
            {
                translator.LocalizeKey(messageSettings.MainMessage)
            };

            if (executor.Execute(RandomLocator.RandomGenerator))
            {
                // The improvement is applied before its message is built and before SuccessChance
                // is asked. After a success, the feedback therefore reflects the improved value
                // for executors that read live values.
                improver.Improve();
                returnedMessages.Add(translator.LocalizeKey(messageSettings.SuccessMessage));
                returnedMessages.Add(improvementMessageMaker.MakeMessage(translator));
            }
            else
            {
                returnedMessages.Add(translator.LocalizeKey(messageSettings.FailureMessage));
                failureRecorder.RegisterFailure();
            }
            // The feedback message is added whether the exercise succeeded or failed.
            returnedMessages.Add(feedbackMaker.MakeFeedback(executor.SuccessChance(), translator));

            return returnedMessages;
        }
    }
}
