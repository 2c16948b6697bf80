/*
 * Runs an exercise with the given message settings and returns the resulting messages as strings.
 */
using System.Collections.Generic;

namespace Vellezo.Rlcs.Lull.Exercise.Handlers
{
    /// <summary>
    /// 
    /// PATTERNS: ADAPTER
    /// </summary>
    public interface IExerciseHandler
    {
        IEnumerable<string> RunExercise(ExerciseTextFeedback messageSettings);
    }
}
