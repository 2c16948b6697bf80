/*
 * Factory that ignores the random source and returns a new no-op timed end.
 */
using Vellezo.Rlcs.Rng;

namespace Vellezo.Rlcs.Combat.Timers
{
    public class NullTimedEndCombatFactory : ITimedEndCombatFactory
    {
        public ITimedEndCombat MakeTimedEnd(IRandom random)
        {
            return new NullTimedEndCombat();
        }
    }
}
