/*
 * Scene component that builds a MoneyEnhancementContainer for the located player. It passes that
 * player's money pouch, this component's cost calculator and the caller's points tracker.
 */
using UnityEngine;

namespace Vellezo.Rlcs.Characters.Enhancement
{
    public class MoneyEnhancementContainerFactory : MonoBehaviour
    {
        [SerializeField] MoneyEnhancementCost costCalculator;

        public MoneyEnhancementContainer MakeMoneyEnhancementContainer(IEnhancementPointsTracker pointsTracker)
        {
            var player = PlayerLocator.GetPlayer();

            return new MoneyEnhancementContainer(player.Money, pointsTracker, costCalculator);
        }

        private void OnValidate()
        {
        }
    }
}
