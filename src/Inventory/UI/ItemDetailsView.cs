/*
 * Writes an item's name and details into two text fields. Unlike the modal display, there is no
 * null check, so displayInfo must not be null, and an empty name is written as is.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Rlcs.Inventory.UI
{
    public class ItemDetailsView : MonoBehaviour
    {
        [SerializeField]
        private Text txtItemName;

        [SerializeField]
        private Text txtDetail;

        public void Display(ItemInfoForDisplay displayInfo)
        {
            txtItemName.text = displayInfo.Name;
            txtDetail.text = displayInfo.Details;
        }

        private void OnValidate() { return; }
    }
}
