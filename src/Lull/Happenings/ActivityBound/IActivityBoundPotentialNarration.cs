/*
 * Tells whether a narration may launch, and launches it.
 */
namespace Vellezo.Rlcs.Lull.Happenings.ActivityBound
{
    public interface IActivityBoundPotentialNarration
    {
        bool CanLaunch();
        void Launch();
    }
}
