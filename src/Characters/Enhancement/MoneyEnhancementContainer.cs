/*
 * Wraps a MoneyEnhancement that starts from the player's current wealth. When applied, it adds to
 * the player's money only the difference the player chose.
 */
using Vellezo.Rlcs.Inventory;

namespace Vellezo.Rlcs.Characters.Enhancement
{
    public class MoneyEnhancementContainer : IEnhancementApplier
    {
        private MoneyEnhancement enhancement;

        public MoneyEnhancementContainer(MoneyPouch initialMoneyPouch, IEnhancementPointsTracker pointsTracker, MoneyEnhancementCost costCalculator)
        {
            enhancement = new MoneyEnhancement(initialMoneyPouch.Wealth, pointsTracker, costCalculator);
        }

        public MoneyEnhancement Enhancement
        {
            get => enhancement;
        }

        public void ApplyEnhancement(IPlayer player)
        {
            // With an initial 100 and an enhanced 140, this calls ChangeMoney(40); no change adds
            // 0.
            player.Money.ChangeMoney(enhancement.EnhancedValue - enhancement.InitialValue);
        }
    }
}
