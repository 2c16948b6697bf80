/*
 * Inflates a base price by a growth coefficient that is set from the player's charisma.
 */
namespace Vellezo.Rlcs.Lull.Shop
{
    /// <summary>
    /// 
    /// PATTERNS: ADAPTER
    /// </summary>
    public interface IPriceInflater
    {
        int InflatedPrice(int basePrice);
        void SetGrowthCoefficient(int playerCharisma);
    }
}
