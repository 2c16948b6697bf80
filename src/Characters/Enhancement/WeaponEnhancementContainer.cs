/*
 * Holds the weapon enhancement choice, starting from a default option. On apply, it builds the
 * selected weapon, has the player wield it, then removes the previously held weapon from the
 * weapon stash.
 */
namespace Vellezo.Rlcs.Characters.Enhancement
{
    public class WeaponEnhancementContainer : IEnhancementApplier
    {
        private WeaponEnhancement enhancement;

        public WeaponEnhancementContainer(WeaponEnhancementData defaultWeapon, IEnhancementPointsTracker pointsTracker)
        {
            enhancement = new WeaponEnhancement(defaultWeapon, pointsTracker);
        }

        public WeaponEnhancement Enhancement
        {
            get => enhancement;
        }

        public void ApplyEnhancement(IPlayer player)
        {
            // Captured before WieldWeapon so that the removal targets the weapon held before the
            // change.
            var defaultWeapon = player.Inventory.Weapon.HeldWeapon;

            var newWeapon = enhancement.WeaponSelected.MakeWeapon();
            player.Inventory.WieldWeapon(newWeapon);

            player.Inventory.Weapon.Stash.RemoveItem(defaultWeapon);
        }
    }
}
