/*
 * Feeds a slot button with the armor worn in one armor slot: details text, picture and stash
 * screen content. The IArmorSlotRetriever component on the same object decides which armor slot is
 * used, and it is read in Awake. Every call looks the slot up again on the current player, so the
 * results reflect the latest state.
 */
using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.Equipment.Armors;
using Vellezo.Rlcs.Inventory.UI.InfoRetrievers;
using Vellezo.Rlcs.Inventory.UI.Stash;
using UnityEngine;

namespace Vellezo.Rlcs.Inventory.UI.Slots
{
    [RequireComponent(typeof(IArmorSlotRetriever))]
    public class ArmorSlotButtonItem: MonoBehaviour, ISlotButtonItem
    {
        [SerializeField]
        private ArmorDetailsLabelSet detailsLabels;
        [SerializeField]
        private ItemPicture picture;
        [SerializeField]
        private Sprite emptySlotImage;

        private IArmorSlotRetriever slotRetriever;

        public ItemInfoForDisplay GetItemDetails()
        {
            Armor armor = GetWornItem();
            return new ArmorDisplayInfoRetriever(armor, detailsLabels).RetrieveInfo();
        }

        public void PublishImage()
        {
            Armor armor = GetWornItem();

            if (armor == null)
            {
                // When nothing is worn, the empty-slot sprite is shown with blank texts.
                picture.PublishItem(emptySlotImage, string.Empty, string.Empty);
            }
            else
            {
                armor.PublishImage(picture, emptySlotImage);
            }
        }

        public IStashDisplayContent CreateStashDisplayContent()
        {
            return new ArmorStashDisplayContent(GetSlot().Stash, detailsLabels, slotRetriever);
        }

        Armor GetWornItem()
        {
            return GetSlot().WornItem;
        }

        void Awake()
        {
            // The retriever is cached once here. GetSlot depends on it, so GetItemDetails,
            // PublishImage and CreateStashDisplayContent need Awake to have run.
            this.slotRetriever = GetComponent<IArmorSlotRetriever>();
        }

        Vellezo.Rlcs.Inventory.Slots.ArmorSlot GetSlot()
        {
            return this.slotRetriever.RetrieveArmorSlot(
                PlayerLocator.GetPlayer().Inventory
            );
        }

        void OnValidate()
        {
        }
    }

}
