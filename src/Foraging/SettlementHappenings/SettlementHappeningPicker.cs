/*
 * Gathers settlement happening sets and picks one eligible happening at random from all of them.
 * Sets are only appended and null sets are dropped. Each pick checks CanHappen again for every
 * happening against the supplied registry.
 */
using System.Collections.Generic;
using System.Linq;
using Vellezo.Rlcs.Lull.Happenings;
using Vellezo.Rlcs.Rng;
using Object = UnityEngine.Object;

namespace Vellezo.Rlcs.Foraging.SettlementHappenings
{
    public class SettlementHappeningPicker
    {
        private List<SettlementHappeningSet> sets;

        public SettlementHappeningPicker(SettlementHappeningSet happeningSet)
        {
            sets = new List<SettlementHappeningSet>();
            AddToSet(happeningSet);
        }

        public void AddHappenings(SettlementHappeningSet happeningSet)
        {
            AddToSet(happeningSet);
        }
        
        public SettlementHappening PickHappening(IUsedHappenings usedHappenings)
        {
            List<SettlementHappening> eligibleHappenings = new List<SettlementHappening>();
            foreach (SettlementHappeningSet happenings in sets)
            {
                // A happening listed in two sets, or twice in one set, is added once per
                // occurrence and so weighs more in the roll.
                eligibleHappenings.AddRange(happenings.Happenings.Where(h => h.CanHappen(usedHappenings)));
            }

            if (eligibleHappenings.Count > 0)
            {
                IRandom rnd = RandomLocator.RandomGenerator;
                // The upper bound passed is Count - 1, the last valid index; for example, 3
                // eligible happenings give RollInterval(0, 2).
                return eligibleHappenings[rnd.RollInterval(0, eligibleHappenings.Count - 1)];
            }

            // Returns null when no happening in any set is eligible, including when every supplied
            // set was null.
            return null;
        }

        private void AddToSet(SettlementHappeningSet happeningSet)
        {
            if (happeningSet != null)
            {
                sets.Add(happeningSet);
            }
        }
    }
}
