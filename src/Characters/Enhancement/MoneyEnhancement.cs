/*
 * Raises the starting money one unit at a time. Each unit is paid from the shared points tracker,
 * at a price the cost calculator sets from the initial money and the unit reached.
 */
namespace Vellezo.Rlcs.Characters.Enhancement
{
    public class MoneyEnhancement : IIncreasableEnhancement
    {
        private int initialValue;
        private int enhancedValue;
        private IEnhancementPointsTracker pointsTracker;
        private MoneyEnhancementCost costCalculator;

        public MoneyEnhancement(int initialMoney, IEnhancementPointsTracker pointsTracker, MoneyEnhancementCost costCalculator)
        {
            initialValue = initialMoney;
            enhancedValue = initialMoney;
            this.pointsTracker = pointsTracker;
            this.costCalculator = costCalculator;
        }

        public int EnhancedValue { get => enhancedValue; }
        public int InitialValue { get => initialValue; }

        public bool CanDecrease()
        {
            return enhancedValue > initialValue;
        }

        public bool CanIncrease()
        {
            // There is no upper limit here: money can rise as long as the remaining points cover
            // the next unit.
            return pointsTracker.Remaining >= GetCost();
        }

        /// <summary>
        /// Cost of the next unit of money.
        /// </summary>
        public int GetCost()
        {
            // For example, with initial money 10 and current money 12, this prices the unit that
            // brings it to 13.
            return costCalculator.CalculateCost(initialValue, enhancedValue + 1);
        }

        public void Increase()
        {
            int cost = GetCost();
            enhancedValue++;
            pointsTracker.Spent += cost;
        }

        public void Decrease()
        {
            // Refunds the price of the current top unit, the one Increase charged to reach it.
            // Subtracting from Spent raises the tracker's Changed event.
            int refund = costCalculator.CalculateCost(initialValue, enhancedValue);
            enhancedValue--;
            pointsTracker.Spent -= refund;
        }
    }
}
