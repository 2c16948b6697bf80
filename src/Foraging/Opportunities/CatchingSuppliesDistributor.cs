/*
 * Pays out one of two configured supply amounts for a catching attempt and charges the linked
 * opportunity's time cost to the shared foraging data. The time cost is charged whichever outcome
 * is reported.
 */
using UnityEngine;
using UnityEngine.Serialization;

namespace Vellezo.Rlcs.Foraging.Opportunities
{
    [CreateAssetMenu(fileName = "CatchingSuppliesDistributor", menuName = "Rlcs/Foraging/CatchingSuppliesDistributor")]
    public class CatchingSuppliesDistributor : ScriptableObject
    {
        [SerializeField] private float suppliesOnFailure;
        [SerializeField] private float suppliesOnSuccess;
        [SerializeField] private ForagingData foragingData;
        /// <summary>
        /// Only the TimeCost of this opportunity is read here; its narration is not run by this
        /// class.
        /// </summary>
        [SerializeField] private Opportunity opportunity;

        public void GiveSuppliesOnFailure()
        {
            // Supplies are added before time is consumed, so listeners see the supply change
            // first.
            foragingData.AddSupplies(suppliesOnFailure);
            foragingData.ConsumeTime(opportunity.TimeCost);
        }

        public void GiveSuppliesOnSuccess()
        {
            foragingData.AddSupplies(suppliesOnSuccess);
            foragingData.ConsumeTime(opportunity.TimeCost);
        }

        private void OnValidate()
        { 
        }
    }
}
