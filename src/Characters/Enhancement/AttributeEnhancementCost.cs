using UnityEngine;

namespace Vellezo.Rlcs.Characters.Enhancement
{
    public class AttributeEnhancementCost : ScriptableObject
    {
        [Tooltip("Cost of the first point added to an attribute")]
        [SerializeField] private int minCost;

        [Tooltip("Cost of the point that brings an attribute to the maximum value")]
        [SerializeField] private int maxCost;

        /// <summary>
        /// Cost of the point that brings the attribute to enhancedValue: it grows from minCost to maxCost.
        /// </summary>
        public int CalculateCost(int initialValue, int enhancedValue, int maxValue)
        {
            // Example: with minCost 2, maxCost 10, initial 5 and max 9, the point to 6 costs 2, to
            // 7 costs 5 and to 9 costs 10. InverseLerp clamps values outside the range.
            return Mathf.RoundToInt(Mathf.Lerp(minCost, maxCost, Mathf.InverseLerp(initialValue + 1, maxValue, enhancedValue)));
        }
    }
}
