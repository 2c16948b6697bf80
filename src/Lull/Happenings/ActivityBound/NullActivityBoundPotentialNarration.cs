/*
 * Do-nothing activity-bound narration: it never reports that it can launch, and its Launch has no
 * effect.
 */
using Vellezo.Rlcs.Characters.Trackers;
using Vellezo.Rlcs.Interface;

namespace Vellezo.Rlcs.Lull.Happenings.ActivityBound
{
    public class NullActivityBoundPotentialNarration : IActivityBoundPotentialNarration
    {
        public bool CanLaunch()
        {
            return false;
        }

        public void Launch()
        {
        }
    }
}
