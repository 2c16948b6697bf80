/*
 * Attempts a health recovery for the given player and returns nothing.
 */
using Vellezo.Rlcs.Characters;

namespace Vellezo.Rlcs.Lull.Recovery
{
    public interface IHealthRecovery
    {
        void AttemptRecovery(IPlayer player);
    }
}
