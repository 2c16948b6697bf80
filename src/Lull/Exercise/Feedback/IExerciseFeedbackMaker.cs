/*
 * Builds feedback text from an exercise's success chance, using the translator passed in.
 */
using Vellezo.Rlcs.Interface.Localization;

namespace Vellezo.Rlcs.Lull.Exercise.Feedback
{
    /// <summary>
    /// 
    /// PATTERNS: STRATEGY
    /// </summary>
    public interface IExerciseFeedbackMaker
    {
        string MakeFeedback(float successChance, ILocalizer translator);
    }
}
