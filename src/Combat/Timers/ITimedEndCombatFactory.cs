/*
 * Creates a timed-end rule using the given random source.
 */
using Vellezo.Rlcs.Rng;

namespace Vellezo.Rlcs.Combat.Timers
{
    public interface ITimedEndCombatFactory
    {
        ITimedEndCombat MakeTimedEnd(IRandom random);
    }
}
