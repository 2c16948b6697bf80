/*
 * Turns a weapon into display info, with its name as the title and details from a
 * WeaponDetailsWriter using the given labels.
 */
using Vellezo.Rlcs.Equipment.Weapons;
using Vellezo.Rlcs.Inventory.UI.Items;


namespace Vellezo.Rlcs.Inventory.UI.InfoRetrievers
{
    public class WeaponDisplayInfoRetriever: IItemDisplayInfoRetriever
    {
        private IWeapon weapon;
        private WeaponDetailsLabelSet labels;

        public WeaponDisplayInfoRetriever(IWeapon weapon, WeaponDetailsLabelSet labels)
        {
            this.weapon = weapon;
            this.labels = labels;
        }

        public ItemInfoForDisplay RetrieveInfo()
        {
            // There is no null branch here. The callers pass WeaponSlot.HeldWeapon, which falls
            // back to the slot's placeholder weapon when the slot is empty.
            IItemDetailsWriter writer = new WeaponDetailsWriter(weapon, labels);
            string itemDetails = writer.ProduceDetails();
            return new ItemInfoForDisplay(weapon.DisplayName())
            {
                Details = itemDetails
            };
        }
    }
}
