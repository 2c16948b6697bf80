/*
 * Supplies one armor stash to the stash display. It wraps each stashed armor together with its own
 * details writer, names the stash after the armor slot, and shows the worn armor with an unequip
 * action. The slot is looked up from the player's inventory through the retriever on every access
 * rather than stored.
 */
using Vellezo.Rlcs.Equipment.Armors;
using Vellezo.Rlcs.Inventory.Slots;
using Vellezo.Rlcs.Inventory.UI.InfoRetrievers;
using Vellezo.Rlcs.Inventory.UI.Items;
using Vellezo.Rlcs.Inventory.UI.Slots;
using System.Collections.Generic;

namespace Vellezo.Rlcs.Inventory.UI.Stash
{
    public class ArmorStashDisplayContent : IStashDisplayContent
    {
        private Stash<Armor> stash;
        /// <summary>
        /// Built from the stash at construction and rebuilt only by RefreshStashItemList, so later
        /// stash changes show up only after that call.
        /// </summary>
        private List<IItemWrapper> stashItems;
        private ArmorDetailsLabelSet labels;
        private IArmorSlotRetriever slotRetriever;

        public ArmorStashDisplayContent(Stash<Armor> armorStash, ArmorDetailsLabelSet armorLabels, IArmorSlotRetriever armorSlotRetriever)
        {
            stashItems = new List<IItemWrapper>();
            stash = armorStash;
            labels = armorLabels;
            slotRetriever = armorSlotRetriever;
            CreateStashItems();
        }

        public IEnumerable<IItemWrapper> StashItems => stashItems;

        public string StashName => GetArmorSlot().SlotName;

        public void RefreshStashItemList()
        {
            // Clearing first keeps the rebuild from adding each armor a second time.
            stashItems.Clear();
            CreateStashItems();
        }

        public void ViewEquippedItem(EquippedItemDetailsView equippedDetailsView)
        {
            Armor currentlyEquipped = GetArmorSlot().WornItem;

            // The retriever is given the worn armor even when it is null; the null case changes
            // only the unequip button below.
            IItemDisplayInfoRetriever displayInfoRetriever = new ArmorDisplayInfoRetriever(currentlyEquipped, labels);
            equippedDetailsView.Display(displayInfoRetriever.RetrieveInfo());

            if (currentlyEquipped != null)
            {
                // The lambda looks the slot up again when clicked instead of holding the slot
                // found now.
                equippedDetailsView.EnableUnequip(() => { GetArmorSlot().Clear(); });
            }
            else
            {
                equippedDetailsView.DisableUnequip();
            }
        }

        private void CreateStashItems()
        {
            foreach (var armor in stash.GetItems())
            {
                stashItems.Add(new ArmorWrapper(armor, new ArmorDetailsWriter(armor, labels)));
            }
        }

        private ArmorSlot GetArmorSlot()
        {
            return slotRetriever.RetrieveArmorSlot(Characters.PlayerLocator.GetPlayer().Inventory);
        }
    }
}
