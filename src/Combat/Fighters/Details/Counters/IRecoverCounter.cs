/*
 * Counts consecutive failed recovers; the only ways to change it are incrementing and resetting.
 */
namespace Vellezo.Rlcs.Combat.Fighters.Details.Counters
{
    public interface IRecoverCounter
    {
        int ConsecutiveRecoversFailed { get; }

        void IncreaseConsecutiveFailures();

        void ResetCounter();
    }
}
