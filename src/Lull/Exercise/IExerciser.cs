namespace Vellezo.Rlcs.Lull.Exercise
{
    /// <summary>
    /// 
    /// PATTERNS: ADAPTER
    /// </summary>
    public interface IExerciser
    {
        /// <summary>
        /// Exercise takes nothing and returns nothing, so its results show only as side effects.
        /// </summary>
        void Exercise();
    }
}
