/*
 * Shows the details of the loot item picked in the list and offers compare and wear buttons for
 * it. DisplayItem rebinds both buttons to the new item each time. Wearing goes through the
 * tracker, which marks the item as used, so later displays of that item show the equipped label
 * with the buttons disabled. After an undo, the screen calls OnRestoreEquipment to turn the
 * buttons back on.
 */
using Vellezo.Rlcs.Equipment;
using Vellezo.Rlcs.Equipment.Armors;
using Vellezo.Rlcs.Equipment.Weapons;
using Vellezo.Rlcs.Inventory.UI;
using Vellezo.Rlcs.Inventory.UI.Items;
using Vellezo.Rlcs.Lull.Shop.UI;
using Vellezo.Rlcs.Utils;
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Rlcs.Combat.Looting.Display.UI
{
    public class LootItemDetailsView : MonoBehaviour
    {
        [Header("Details view")]
        [SerializeField]
        private ItemDetailsView detailsView;
        [SerializeField]
        [Tooltip("Text showing that the loot item is currently equipped")]
        private Text txtEquipped;

        [Space(10)]
        [Header("Comparison")]
        [SerializeField]
        [Tooltip("Subwindows will be instantiated with this as parent")]
        private RectTransform subWindowsParent;
        [SerializeField]
        private ItemComparison comparisonPrefab;

        [Space(10)]
        [Header("Visibility")]
        [SerializeField]
        [Tooltip("CanvasGroup of this view")]
        private CanvasGroup canvasGroup;

        [Space(10)]
        [Header("Buttons")]
        [SerializeField]
        [Tooltip("Opens the comparison with the equipped item of the same type")]
        private Button btnCompare;
        [SerializeField]
        [Tooltip("Wears/Wields the item in the appropriate slot")]
        private Button btnWear;
        [SerializeField]
        [Tooltip("Text of button Wear")]
        private Text txtWear;

        /// <summary>
        /// Shows an empty detail entry and hides the view until an item is chosen.
        /// </summary>
        public void Reset()
        {
            detailsView.Display(new ItemInfoForDisplay(string.Empty));
            CanvasGroupManipulator.Hide(canvasGroup);
        }

        /// <summary>
        /// Only re-enables the buttons; the bindings from the last DisplayItem stay, so the item on
        /// show can be worn again.
        /// </summary>
        public void OnRestoreEquipment()
        {
            EnableButtons(true);
        }

        public void DisplayItem(IItemWrapper currentItem, LootEquipmentTracker lootEqTracker)
        {
            CanvasGroupManipulator.Show(canvasGroup);

            ItemInfoForDisplay details = currentItem.GetDetails();
            detailsView.Display(details);

            if (!lootEqTracker.IsAlreadyInUse(currentItem))
            {
                EnableButtons(true);

                // Listeners are removed before adding so a click acts only on the current item,
                // not on every item shown before.
                btnCompare.onClick.RemoveAllListeners();
                btnCompare.onClick.AddListener(() =>
                {
                    var comparison = Instantiate(comparisonPrefab, subWindowsParent);
                    comparison.LoadComparison(currentItem);
                });

                btnWear.onClick.RemoveAllListeners();
                txtWear.text = currentItem.GetEquipVerb();
                btnWear.onClick.AddListener(() =>
                {
                    // Buttons are disabled before equipping so a second click cannot reach the
                    // tracker for the same item.
                    EnableButtons(false);
                    lootEqTracker.EquipLootItem(currentItem);
                });
            }
            else
            {
                EnableButtons(false);
            }
        }

        /// <summary>
        /// One flag puts the buttons and the equipped label in opposite states: enabled buttons
        /// hide the label.
        /// </summary>
        private void EnableButtons(bool enable)
        {
            btnCompare.interactable = enable;
            btnWear.interactable = enable;
            txtEquipped.gameObject.SetActive(!enable);
        }

        private void OnValidate()
        {
        }
    }
}
