/*
 * Maps rank levels to localized names supplied by the caller, and keeps the reference to the given
 * dictionary.
 */
using System.Collections.Generic;

namespace Vellezo.Rlcs.Common.Collections
{
    /// <summary>
    /// Localized names of the ranks, by rank level.
    /// </summary>
    public class LocalizedRanksDictionary
    {
        private Dictionary<int, string> rankLocalizedNames;

        public LocalizedRanksDictionary(Dictionary<int, string> rankLocalizedNames)
        {
            this.rankLocalizedNames = rankLocalizedNames;
        }

        public string RetrieveLocalizedName(int rank)
        {
            // A rank with no entry throws KeyNotFoundException rather than falling back to a
            // default name.
            return rankLocalizedNames[rank];
        }
    }
}
