/*
 * Declares the point bookkeeping for raising an attribute: the cost between two values, whether
 * points suffice, a cap check and spending.
 */
namespace Vellezo.Rlcs.Characters.Enhancement
{
    public interface IAttributeEnhancementHelper
    {
        int GetCost(int initialValue, int enhancedValue);
        bool HasEnoughPoints(int cost);
        bool IsLimitReached(int attributeValue);
        void SpendPoints(int quantity);
    }
}
