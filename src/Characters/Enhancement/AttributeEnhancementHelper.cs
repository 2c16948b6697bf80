/*
 * Groups the checks an attribute enhancement needs. It tells whether a value has hit the
 * configured maximum, what raising it costs by the cost calculator, and whether the shared points
 * tracker can pay. It then records the spending on that tracker.
 */
using Vellezo.Rlcs.Combat.Settings;

namespace Vellezo.Rlcs.Characters.Enhancement
{
    public class AttributeEnhancementHelper : IAttributeEnhancementHelper
    {
        private IEnhancementPointsTracker pointsTracker;
        private ICharacterLimitsSettings limitsSettings;
        private AttributeEnhancementCost costCalculator;

        public AttributeEnhancementHelper(IEnhancementPointsTracker pointsTracker, ICharacterLimitsSettings limitsSettings, AttributeEnhancementCost costCalculator)
        {
            this.pointsTracker = pointsTracker;
            this.limitsSettings = limitsSettings;
            this.costCalculator = costCalculator;
        }

        public bool IsLimitReached(int attributeValue)
        {
            // A value equal to MaxValue already counts as reached.
            return attributeValue >= limitsSettings.MaxValue;
        }

        public int GetCost(int initialValue, int enhancedValue)
        {
            return costCalculator.CalculateCost(initialValue, enhancedValue, limitsSettings.MaxValue);
        }

        public bool HasEnoughPoints(int cost)
        {
            return pointsTracker.Remaining >= cost;
        }

        public void SpendPoints(int quantity)
        {
            // No balance check is made here; HasEnoughPoints is a separate call.
            pointsTracker.Spent += quantity;
        }
    }
}
