/*
 * Records failed exercises. The real recorder passes a fixed activity type to an ActivityTracker
 * on each failure. The null variant does nothing, for exercises whose failures are not tracked.
 */
using Vellezo.Rlcs.Characters.Trackers;

namespace Vellezo.Rlcs.Lull.Exercise.FailureRecorders
{
    public class ExerciseFailureRecorder : IExerciseFailureRecorder
    {
        private ActivityTracker activityTracker;
        private ActivityType exerciseType;

        public ExerciseFailureRecorder(ActivityTracker activityTracker, ActivityType exerciseType)
        {
            this.activityTracker = activityTracker;
            this.exerciseType = exerciseType;
        }

        public void RegisterFailure()
        {
            activityTracker.FailedExercise(exerciseType);
        }
    }

    public class NullExerciseFailureRecorder : IExerciseFailureRecorder
    {
        public void RegisterFailure()
        {

        }
    }
}
