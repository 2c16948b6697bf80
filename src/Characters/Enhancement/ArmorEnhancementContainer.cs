/*
 * Holds the armor chosen during character enhancement. When applied, it puts a new armor of that
 * kind on the player and removes the previously worn armor from that slot's stash.
 */
namespace Vellezo.Rlcs.Characters.Enhancement
{
    public class ArmorEnhancementContainer : IEnhancementApplier
    {
        private ArmorEnhancement enhancement;

        public ArmorEnhancementContainer(ArmorEnhancementData defaultArmor, IEnhancementPointsTracker pointsTracker)
        {
            enhancement = new ArmorEnhancement(defaultArmor, pointsTracker);
        }

        public ArmorEnhancement Enhancement
        {
            get => enhancement;
        }

        public void ApplyEnhancement(IPlayer player)
        {
            var newArmor = enhancement.ArmorSelected.MakeArmor();
            var armorSlot = player.Inventory.GetArmorSlot(newArmor);
            // The previously worn armor is read before WearArmor so that it can still be found and
            // removed from the stash once the new one is on.
            var defaultArmor = armorSlot.WornItem;

            player.Inventory.WearArmor(newArmor);

            armorSlot.Stash.RemoveItem(defaultArmor);
        }
    }
}
