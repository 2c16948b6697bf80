/*
 * Asset holding the array of ranks and answering lookups by level.
 */
using System.Linq;
using System.Collections.Generic;
using UnityEngine;

namespace Vellezo.Rlcs.Characters.Ranks
{
    public class RanksData : ScriptableObject
    {
        [SerializeField]
        private Rank[] ranks;

        public IEnumerable<Rank> Ranks { get => ranks; }

        public Rank GetLowestRank()
        {
            // Strict less-than keeps the earlier rank on equal levels; an empty array makes
            // Aggregate throw.
            return ranks.Aggregate((Rank curLowest, Rank r) => r.Level < curLowest.Level ? r : curLowest);
        }

        public Rank GetRankByLevel(int level)
        {
            // Returns null when no rank has the level.
            return ranks.FirstOrDefault(r => r.Level == level);
        }

        public int GetHighestRankLevel()
        {
            return ranks.Max(r => r.Level);
        }

        private void OnValidate()
        {
        }
    }
}
