/*
 * Turns the player's Charisma into a price multiplier. SetGrowthCoefficient must run before
 * InflatedPrice, because until then the multiplier is 0 and every price comes back as 0.
 */
using Vellezo.Rlcs.Combat.Settings;
using UnityEngine;

namespace Vellezo.Rlcs.Lull.Shop
{
    /// <summary>
    /// Implements inflation of prices based on the Charisma stat.
    /// </summary>
    public class PriceInflater : MonoBehaviour, IPriceInflater
    {
        #region Editor fields
        [SerializeField]
        private CharacterLimitsSettings limits;
        [SerializeField, Tooltip("The higher this value, the greater the price growth. If it is 1, prices with double with Charisma 0")]
        private float baseInflationFactor;
        #endregion

        private float priceGrowth;

        #region Public methods
        public void SetGrowthCoefficient(int playerCharisma)
        {
            // With MaxValue 10, Charisma 4 and a factor of 1, this term is 0.6, so growth is 1.6
            // and a base price of 50 becomes 80. Charisma above the maximum gives a negative term,
            // which the clamp below turns into a growth of 1.
            float formula = (limits.MaxValue - playerCharisma) / (float)limits.MaxValue;
            formula *= baseInflationFactor;
            priceGrowth = Mathf.Max(1 + formula, 1);
        }

        public int InflatedPrice(int basePrice)
        {
            return Mathf.RoundToInt(basePrice * priceGrowth);
        }
        #endregion

        #region Helper methods
        private void OnValidate()
        {
        }
        #endregion
    }
}
