/*
 * Tracks which weapon option is chosen during enhancement. Switching options refunds the current
 * option's cost and charges the new one, while the constructor charges nothing for the initial
 * option.
 */
using Vellezo.Rlcs.Equipment.Weapons;

namespace Vellezo.Rlcs.Characters.Enhancement
{
    public class WeaponEnhancement
    {
        private WeaponEnhancementData currentWeapon;

        private IEnhancementPointsTracker pointsTracker;

        public WeaponEnhancement(WeaponEnhancementData initialWeaponEnhancement, IEnhancementPointsTracker pointsTracker)
        {
            this.pointsTracker = pointsTracker;
            this.currentWeapon = initialWeaponEnhancement;
        }

        public WeaponSpecificData WeaponSelected { get => currentWeapon.WeaponSpecificData; }

        public void SelectWeapon(WeaponEnhancementData enhancementData)
        {
            pointsTracker.Spent -= currentWeapon.Cost;

            currentWeapon = enhancementData;

            pointsTracker.Spent += enhancementData.Cost;
        }

        public bool Selectable(WeaponEnhancementData enhancementData)
        {
            // Only the price difference must fit: with remaining 5, current cost 3 and new cost 7,
            // the switch needs 4, so the option is selectable.
            return (pointsTracker.Remaining >= (enhancementData.Cost - currentWeapon.Cost));
        }
    }
}
