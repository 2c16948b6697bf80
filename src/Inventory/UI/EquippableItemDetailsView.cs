/*
 * Shows a stash item's details and, once EnableEquip is called, an equip button for it. The
 * button's label and click action come from the chosen item, and a click equips the item, then
 * raises ItemEquipped. Awake hides the button, and Reset hides it again.
 */
using Vellezo.Rlcs.Utils;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Rlcs.Inventory.UI
{
    public class EquippableItemDetailsView : MonoBehaviour
    {
        [SerializeField]
        private Button btnEquip;

        [SerializeField]
        [Tooltip("Equip Button text")]
        private Text txtEquip;

        [SerializeField]
        private CanvasGroup equipCanvasGroup;

        public event EventHandler ItemEquipped;

        [SerializeField]
        private ItemDetailsView detailsView;

        public void Display(ItemInfoForDisplay displayInfo)
        {
            detailsView.Display(displayInfo);
        }

        /// <summary>
        /// Reset also blanks the name with an empty-name info object. That object's Details is
        /// null, which clears the detail text.
        /// </summary>
        public void Reset()
        {
            HideEquipButton();
            detailsView.Display(new ItemInfoForDisplay(string.Empty));
        }

        public void EnableEquip(Items.IItemWrapper stashItem)
        {
            CanvasGroupManipulator.Show(equipCanvasGroup);
            // Clearing the old listeners first makes a click equip only the item passed most
            // recently, not every item shown before it.
            btnEquip.onClick.RemoveAllListeners();
            btnEquip.onClick.AddListener(() =>
            {
                // The item is equipped before the event fires, so subscribers see the updated
                // equipment.
                stashItem.EquipItem();
                ItemEquipped?.Invoke(this, null);
            });
            txtEquip.text = stashItem.GetEquipVerb();
        }

        private void HideEquipButton()
        {
            CanvasGroupManipulator.Hide(equipCanvasGroup);
        }

        private void Awake()
        {
            HideEquipButton();
        }

        private void OnValidate() { return; }
    }
}
