/*
 * Tracks one attribute raised point by point above its initial value. The helper decides the
 * limit, whether the points are enough, and the cost of each point, and it receives what is spent
 * or refunded.
 */
namespace Vellezo.Rlcs.Characters.Enhancement
{
    public class AttributeEnhancement : IIncreasableEnhancement
    {
        private int initialValue;
        private int enhancedValue;
        private IAttributeEnhancementHelper helper;

        public AttributeEnhancement(int initialValue, IAttributeEnhancementHelper helper)
        {
            this.initialValue = initialValue;
            this.enhancedValue = initialValue;
            this.helper = helper;
        }

        public int EnhancedValue { get => enhancedValue; }
        public int InitialValue { get => initialValue; }

        public bool CanDecrease()
        {
            return enhancedValue > initialValue;
        }

        public bool CanIncrease()
        {
            return !helper.IsLimitReached(enhancedValue) && helper.HasEnoughPoints(GetCost());
        }

        /// <summary>
        /// Cost of the next point.
        /// </summary>
        public int GetCost()
        {
            // The price of the point that takes the value one step higher. For example, with an
            // initial value of 5 and a current value of 6, this asks for GetCost(5, 7).
            return helper.GetCost(initialValue, enhancedValue + 1);
        }

        public void Increase()
        {
            int cost = GetCost();
            enhancedValue++;
            helper.SpendPoints(cost);
        }

        public void Decrease()
        {
            // Refunds the price of the current top point, the same amount Increase paid to reach
            // it, so an increase followed by a decrease leaves the points unchanged. Callers are
            // to check CanDecrease first.
            int refund = helper.GetCost(initialValue, enhancedValue);
            enhancedValue--;
            helper.SpendPoints(-refund);
        }
    }
}
