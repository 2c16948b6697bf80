/*
 * Drives the shield slot button. A left click shows details of the shield the player holds. A
 * right click only raises a localized alert instead of opening a stash. ShowImage draws the held
 * shield or an empty-slot sprite. The shield is read from the player's inventory on each call, so
 * the button keeps no copy of it.
 */
using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.Common.UI;
using Vellezo.Rlcs.Equipment.Shields;
using Vellezo.Rlcs.Interface.Localization;
using Vellezo.Rlcs.Inventory.UI.InfoRetrievers;
using Vellezo.Rlcs.Management.Alerts;
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Rlcs.Inventory.UI.Slots
{
    [RequireComponent(typeof(Button))]
    [RequireComponent(typeof(RightClickButton))]
    public class ShieldSlotButton: MonoBehaviour
    {
        [Header("Text info")]
        [SerializeField]
        private ItemDetailModalDisplay itemDetailDisplay;
        [SerializeField]
        private ShieldDetailsLabelSet shieldDetailsLabels;

        [Space(10)]
        [Header("Picture")]
        [SerializeField]
        private ItemPicture shieldPicture;
        [SerializeField]
        private Sprite emptySlotImage;

        [Space(10)]
        [Header("Messages")]
        [SerializeField]
        [Tooltip("Message explaining that changing the shield is never allowed")]
        private string changeNotAllowedMessage;

        public void ShowImage()
        {
            Shield shield = GetShield();

            if (shield == null)
            {
                // When no shield is held, the empty sprite is shown with blank texts.
                this.shieldPicture.PublishItem(this.emptySlotImage, string.Empty, string.Empty);
            }
            else
            {
                shield.PublishImage(this.shieldPicture, this.emptySlotImage);
            }
        }

        void Awake()
        {
            // Listeners are wired in Awake. The RequireComponent attributes make sure both button
            // components exist on this object.
            GetComponent<Button>().onClick.AddListener(this.PrintItemDetails);
            GetComponent<RightClickButton>().SetRightClickAction(this.NotAllowedMessage);
        }

        void PrintItemDetails()
        {
            // A null shield is handled here, because the retriever returns info with an empty
            // title.
            ItemInfoForDisplay details = new ShieldDisplayInfoRetriever(
                GetShield(),
                this.shieldDetailsLabels
            ).RetrieveInfo();
            itemDetailDisplay.Display(details);
        }

        void NotAllowedMessage()
        {
            // The serialized message is a localization key, translated at the moment of the click.
            AlertDispatcher.Dispatch(TranslationLocator.Translator.LocalizeKey(changeNotAllowedMessage));
        }

        Shield GetShield()
        {
            return PlayerLocator.GetPlayer().Inventory.Shield.HeldShield;
        }

        void OnValidate()
        {
        }
    }
}
