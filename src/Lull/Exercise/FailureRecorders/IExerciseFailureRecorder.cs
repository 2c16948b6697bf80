namespace Vellezo.Rlcs.Lull.Exercise.FailureRecorders
{
    /// <summary>
    /// 
    /// PATTERNS: STRATEGY
    /// </summary>
    public interface IExerciseFailureRecorder
    {
        /// <summary>
        /// RegisterFailure takes no arguments, so the failure is recorded against whatever the
        /// implementer was built with.
        /// </summary>
        void RegisterFailure();
    }
}
