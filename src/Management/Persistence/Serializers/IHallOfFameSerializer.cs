/*
 * Reads and writes the hall of fame list and exposes a size limit for its entries.
 */
using Vellezo.Rlcs.Management.Persistence.Data;

namespace Vellezo.Rlcs.Management.Persistence.Serializers
{
    public interface IHallOfFameSerializer
    {
        int SizeLimit { get; }
        HallOfFameList GetCurrentHallOfFame();
        void WriteHallOfFame(HallOfFameList hofEntries);
    }
}
