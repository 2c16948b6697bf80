/*
 * Handles what follows an activity, either plainly or with a narration bound to that activity.
 */
using Vellezo.Rlcs.Lull.Happenings.ActivityBound;

namespace Vellezo.Rlcs.Lull
{
    /// <summary>
    /// 
    /// PATTERNS: ADAPTER
    /// </summary>
    public interface IPostActivityProcessor
    {
        void Process();
        void Process(IActivityBoundPotentialNarration potentialNarration);
    }
}
