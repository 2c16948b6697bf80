/*
 * Prices added money: a flat minCost up to lowCostLimit, rising after that.
 */
using UnityEngine;

namespace Vellezo.Rlcs.Characters.Enhancement
{
    public class MoneyEnhancementCost : ScriptableObject
    {
        [Tooltip("How much money can be added at min cost")]
        [SerializeField] private int lowCostLimit;

        [Tooltip("Lowest money enhancement cost")]
        [SerializeField] private int minCost;

        public int CalculateCost(int initialValue, int currentValue) 
        {
            // With minCost 2, lowCostLimit 10 and an initial 100, current 105 costs 2 and current
            // 115 costs 2 × 6 = 12.
            return minCost * Mathf.Max(currentValue - initialValue - lowCostLimit + 1, 1);
        }
    }
}
