/*
 * Supplies the stash screen with the weapon stash. It wraps every stored weapon in a WeaponWrapper
 * with its own details writer, names the screen after the player's weapon slot, and shows the held
 * weapon as the equipped item. The wrappers are built once in the constructor and again on each
 * RefreshStashItemList.
 */
using System.Collections.Generic;
using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.Equipment.Weapons;
using Vellezo.Rlcs.Inventory.UI.InfoRetrievers;
using Vellezo.Rlcs.Inventory.UI.Items;

namespace Vellezo.Rlcs.Inventory.UI.Stash
{
    public class WeaponStashDisplayContent: IStashDisplayContent
    {
        private Stash<IWeapon> stash;
        private List<IItemWrapper> stashItems;
        private WeaponDetailsLabelSet labels;

        public WeaponStashDisplayContent(Stash<IWeapon> weaponStash, WeaponDetailsLabelSet weaponLabels)
        {
            this.stashItems = new List<IItemWrapper>();
            this.stash = weaponStash;
            this.labels = weaponLabels;
            CreateStashItems();
        }

        /// <summary>
        /// Exposes the list itself, so a refresh changes what later enumerations yield.
        /// </summary>
        public IEnumerable<IItemWrapper> StashItems { get => this.stashItems; }
        public string StashName
        {
            get
            {
                return PlayerLocator.GetPlayer()
                                    .Inventory
                                    .Weapon
                                    .SlotName;
            }
        }

        public void RefreshStashItemList()
        {
            // The list is cleared before rebuilding so each stash weapon appears once. Without
            // this, every refresh would append a second copy of every wrapper.
            this.stashItems.Clear();
            CreateStashItems();
        }

        public void ViewEquippedItem(EquippedItemDetailsView equippedDetailsView)
        {
            IWeapon equippedWeapon = PlayerLocator.GetPlayer()
                                                .Inventory
                                                .Weapon
                                                .HeldWeapon;

            IItemDisplayInfoRetriever infoRetriever = new WeaponDisplayInfoRetriever(equippedWeapon, labels);
            equippedDetailsView.Display(infoRetriever.RetrieveInfo());
            // The equipped weapon cannot be unequipped from this view.
            equippedDetailsView.DisableUnequip();
        }

        void CreateStashItems()
        {
            foreach (IWeapon weapon in stash.GetItems())
            {
                stashItems.Add(
                    new WeaponWrapper(
                        weapon,
                        new WeaponDetailsWriter(weapon, labels)
                    )
                );
            }
        }
    }
}
