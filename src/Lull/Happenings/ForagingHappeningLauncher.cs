/*
 * Starts a foraging session from three references fixed at construction: a foraging prefab, a set
 * of possible ambushes and a set of settlement happenings. Launch clones the prefab and then
 * configures the clone, ambushes first and settlement happenings second.
 */
using Vellezo.Rlcs.Foraging;
using Vellezo.Rlcs.Foraging.Ambushes;
using Vellezo.Rlcs.Foraging.SettlementHappenings;
using UnityEngine;
using static UnityEngine.Debug;

namespace Vellezo.Rlcs.Lull.Happenings
{
    public class ForagingHappeningLauncher : IHappeningLauncher
    {
        private MainForaging foragingPrefab;
        private AmbushSet possibleAmbushes;
        private SettlementHappeningSet specificSettlementHappenings;


        public ForagingHappeningLauncher(MainForaging foragingPrefab,
            AmbushSet possibleAmbushes, SettlementHappeningSet specificSettlementHappenings)
        {
            this.foragingPrefab = foragingPrefab;
            this.possibleAmbushes = possibleAmbushes;
            this.specificSettlementHappenings = specificSettlementHappenings;
        }


        public void Launch()
        {
            // Each Launch call makes a new, separate clone, and the stored references are only
            // read, so one launcher can be launched repeatedly with the same configuration.
            var foraging = Object.Instantiate(foragingPrefab);
            foraging.InitPossibleAmbushes(possibleAmbushes);
            foraging.InitSpecificSettlementHappenings(specificSettlementHappenings);
        }
    }
}
