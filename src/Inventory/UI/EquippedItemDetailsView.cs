/*
 * Shows the currently equipped item's details, with an unequip button. The button is visible after
 * EnableUnequip and hidden after DisableUnequip.
 */
using Vellezo.Rlcs.Utils;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Rlcs.Inventory.UI
{
    public class EquippedItemDetailsView : MonoBehaviour
    {
        [SerializeField]
        private Button btnUnequip;

        [SerializeField]
        private CanvasGroup unequipCanvasGroup;

        public event EventHandler ItemRemoved;

        [SerializeField]
        private ItemDetailsView detailsView;

        public void EnableUnequip(Action unequipAction)
        {
            CanvasGroupManipulator.Show(unequipCanvasGroup);

            // Removing earlier listeners means one click runs only the latest unequip action.
            btnUnequip.onClick.RemoveAllListeners();
            btnUnequip.onClick.AddListener(() =>
            {
                // The action runs before ItemRemoved is raised, so subscribers see the slot
                // already cleared.
                unequipAction.Invoke();
                ItemRemoved?.Invoke(this, null);
            });
        }

        public void DisableUnequip()
        {
            CanvasGroupManipulator.Hide(unequipCanvasGroup);
        }

        public void Display(ItemInfoForDisplay displayInfo)
        {
            detailsView.Display(displayInfo);
        }

        private void OnValidate() { return; }
    }
}
