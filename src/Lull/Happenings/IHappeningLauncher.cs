namespace Vellezo.Rlcs.Lull.Happenings
{
    /// <summary>
    /// 
    /// PATTERNS: STRATEGY
    /// </summary>
    public interface IHappeningLauncher
    {
        /// <summary>
        /// Unlike IActivityBoundPotentialNarration, this interface offers no CanLaunch check before
        /// Launch.
        /// </summary>
        void Launch();
    }
}
