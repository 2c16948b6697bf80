/*
 * Condition asset that is met once the foraging data reports at least the configured number of
 * collected settlements; the test is inclusive, so a requirement of 3 passes at exactly 3 and
 * fails at 2.
 */
using Vellezo.Rlcs.Foraging;
using UnityEngine;

namespace Vellezo.Rlcs.Lull.Happenings.Conditions
{
    [CreateAssetMenu(fileName = "SettlementsCollectedCondition",
        menuName = "Rlcs/Happenings/Condition/SettlementsCollected")]
    public class SettlementsCollectedCondition : Condition
    {
        [SerializeField] private int numSettlementsRequired;
        [SerializeField] private ForagingData foragingData;

        public override bool IsMet()
        {
            return foragingData.CollectedSettlements >= numSettlementsRequired;
        }

        private void OnValidate()
        {
        }
    }
}
