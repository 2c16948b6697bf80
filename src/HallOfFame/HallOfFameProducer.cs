/*
 * Decides whether a finished game's entry enters the stored hall of fame and writes any change
 * back through the serializer. Each call rereads the current list. A missing list is replaced by a
 * new one holding only the candidate. A candidate whose non-empty Scrt is already stored throws
 * ExistingEntryException. Otherwise the candidate is appended while the list is below SizeLimit,
 * or, when the list is full, it replaces the lowest entry if it scores strictly higher. The list
 * is kept ordered by score, highest first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.HallOfFame.Exceptions;
using Vellezo.Rlcs.Management.Persistence.Data;
using Vellezo.Rlcs.Management.Persistence.Serializers;

namespace Vellezo.Rlcs.HallOfFame
{
    public class HallOfFameProducer
    {
        private IHallOfFameSerializer hofSerializer;

        public HallOfFameProducer(IHallOfFameSerializer hofSerializer)
        {
            this.hofSerializer = hofSerializer;
        }
        /// <summary>
        /// Returns true only when a write happened. Example with SizeLimit 3 and scores 50, 40, 30:
        /// a candidate scoring 35 becomes 50, 40, 35, 30 after ordering, and the last entry is then
        /// dropped. A candidate scoring 30 does not beat the minimum, so it returns false.
        /// </summary>
        public bool AddEntryIfQualify(HallOfFameEntry hofCandidate)
        {
            HallOfFameList retrievedHof = hofSerializer.GetCurrentHallOfFame();

            if (retrievedHof == null)
            {
                List<HallOfFameEntry> hofEntries = new List<HallOfFameEntry>();
                hofEntries.Add(hofCandidate);
                hofSerializer.WriteHallOfFame(new HallOfFameList(hofEntries));

                return true;
            }

            // Candidates with a null or empty Scrt never count as duplicates, so any number of
            // them can be stored.
            if (!string.IsNullOrEmpty(hofCandidate.Scrt)
                && retrievedHof.Entries.Any(e => e.Scrt == hofCandidate.Scrt))
            {
                throw new ExistingEntryException("This entry already exists");
            }

            if (retrievedHof.Entries.Count < hofSerializer.SizeLimit)
            {
                retrievedHof.Entries.Add(hofCandidate);
                retrievedHof.Entries = OrderEntries(retrievedHof.Entries);
                hofSerializer.WriteHallOfFame(retrievedHof);

                return true;
            }

            int minScore = retrievedHof.Entries.Min(entry => entry.Score);

            if (hofCandidate.Score > minScore)
            {   
                retrievedHof.Entries.Add(hofCandidate);
                retrievedHof.Entries = OrderEntries(retrievedHof.Entries);
                // After ordering, the last element is the lowest score. Because the candidate
                // scores above the minimum, it is never the one removed.
                retrievedHof.Entries.Remove(retrievedHof.Entries.LastOrDefault());
                hofSerializer.WriteHallOfFame(retrievedHof);

                return true;
            }
            
            return false;
        }
        private List<HallOfFameEntry> OrderEntries(List<HallOfFameEntry> hofEntries)
        {
            // Equal scores are ordered by ascending Timestamp, so the older entry ranks higher and
            // the newer one is dropped first.
            return hofEntries.OrderByDescending(entry => entry.Score).ThenBy(entry => entry.Timestamp).ToList();
        }

    }
}
