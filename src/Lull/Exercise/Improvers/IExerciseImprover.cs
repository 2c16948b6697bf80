namespace Vellezo.Rlcs.Lull.Exercise.Improvers
{
    /// <summary>
    /// 
    /// PATTERNS: STRATEGY
    /// </summary>
    public interface IExerciseImprover
    {
        /// <summary>
        /// Improve takes no arguments, so the implementer fixes what is improved.
        /// </summary>
        void Improve();
    }
}
