/*
 * Common behaviour of an equipment slot button, with the item-specific work left to the
 * ISlotButtonItem on the same object. A left click shows the item's details, and a right click
 * opens the stash screen loaded with that item's stash. While the stash is open, the button
 * listens for equipment changes to redraw its picture, and it stops listening once the stash
 * closes.
 */
using Vellezo.Rlcs.Common.UI;
using Vellezo.Rlcs.Inventory.UI.Stash;
using Vellezo.Rlcs.Management.Alerts;
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Rlcs.Inventory.UI.Slots
{
    [RequireComponent(typeof(ISlotButtonItem))]
    [RequireComponent(typeof(Button))]
    [RequireComponent(typeof(RightClickButton))]
    public class SlotButtonMain: MonoBehaviour
    {
        [SerializeField]
        private ItemDetailModalDisplay itemDetailDisplay;

        ISlotButtonItem slotButtonItem;

        [SerializeField]
        [Tooltip("The main stash screen")]
        private StashDisplay stashScreen;

        public void LoadItemImage()
        {
            slotButtonItem.PublishImage();
        }

        public void OpenStashScreen()
        {
            IStashDisplayContent displayContent = slotButtonItem.CreateStashDisplayContent();

            stashScreen.LoadDisplayContent(displayContent);
            stashScreen.OpenStash();
            // Subscribing on each opening and unsubscribing in StashScreen_Closed keeps handlers
            // from piling up over repeated openings. It also means the button reacts only while
            // the stash it opened is showing.
            stashScreen.EquippedItemChanged += StashScreen_EquippedItemChanged;
            stashScreen.Closed += StashScreen_Closed;
        }

        public void LockSlot(string localizedMessage)
        {
            // Sets the right-click action to one that only dispatches the given message, which
            // must already be localized.
            GetComponent<RightClickButton>().SetRightClickAction(
                () => AlertDispatcher.Dispatch(localizedMessage)
            );
        }

        void Awake()
        {
            slotButtonItem = GetComponent<ISlotButtonItem>();

            GetComponent<Button>().onClick.AddListener(this.PrintItemDetails);
            GetComponent<RightClickButton>().SetRightClickAction(this.OpenStashScreen);
        }

        void PrintItemDetails()
        {
            itemDetailDisplay.Display(slotButtonItem.GetItemDetails());
        }

        void StashScreen_EquippedItemChanged(object sender, System.EventArgs e)
        {
            this.LoadItemImage();
        }

        void StashScreen_Closed(object sender, System.EventArgs e)
        {
            stashScreen.EquippedItemChanged -= this.StashScreen_EquippedItemChanged;
            stashScreen.Closed -= this.StashScreen_Closed;
        }

        void OnValidate()
        {
        }
    }
}
