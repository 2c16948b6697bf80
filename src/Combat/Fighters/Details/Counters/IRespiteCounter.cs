/*
 * Tracks a count of consecutive no-respites and a recent-respites influence, changed by Respited
 * and by ResetCounter.
 */
namespace Vellezo.Rlcs.Combat.Fighters.Details.Counters
{
    public interface IRespiteCounter
    {
        int ConsecutiveNoRespites { get; }
        int RecentRespitesInfluence { get; }

        void ResetCounter();
        void Respited();
    }
}
