/*
 * Tracks the currently selected armor enhancement and keeps a shared points tracker in step with
 * it. Selecting armor refunds the old armor's cost and charges the new one. Selectable checks only
 * the cost difference against the points that remain.
 */
using Vellezo.Rlcs.Equipment.Armors;

namespace Vellezo.Rlcs.Characters.Enhancement
{
    public class ArmorEnhancement
    {
        private ArmorEnhancementData currentArmor;
        private IEnhancementPointsTracker pointsTracker;

        public ArmorEnhancement(ArmorEnhancementData initialArmorEnhancement, IEnhancementPointsTracker pointsTracker)
        {
            this.pointsTracker = pointsTracker;
            this.currentArmor = initialArmorEnhancement;
        }

        public ArmorSpecificData ArmorSelected { get => currentArmor.ArmorSpecificData; }

        public void SelectArmor(ArmorEnhancementData enhancementData)
        {
            // The refund comes before the charge, so Spent reflects only the new armor. For
            // example, with Spent 10, old cost 3 and new cost 5, Spent goes to 7 and then to 12.
            pointsTracker.Spent -= currentArmor.Cost;
            currentArmor = enhancementData;
            pointsTracker.Spent += enhancementData.Cost;
        }

        public bool Selectable(ArmorEnhancementData enhancementData)
        {
            // Only the net difference must fit. With Remaining 2, a current cost of 3 and a
            // candidate cost of 5, the check is 2 >= 2 and passes. A cheaper candidate gives a
            // negative difference.
            return pointsTracker.Remaining >= (enhancementData.Cost - currentArmor.Cost);
        }
    }
}
