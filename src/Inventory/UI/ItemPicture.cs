/*
 * Shows an item icon with crafting and material quality labels, and hides each label whose text is
 * null or empty.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Rlcs.Inventory.UI
{
    public class ItemPicture : MonoBehaviour, IItemPicture
    {
        [SerializeField]
        private Image itemImage;

        [SerializeField]
        private Text txtCraftingQuality;

        [SerializeField]
        private Text txtMaterialQuality;

        public void PublishItem(Sprite weaponIcon, string craftingQ, string materialQ)
        {
            itemImage.sprite = weaponIcon;
            txtCraftingQuality.text = craftingQ;
            txtMaterialQuality.text = materialQ;

            HideIfEmpty(txtCraftingQuality);
            HideIfEmpty(txtMaterialQuality);
        }

        /// <summary>
        /// The active state is set in both branches, so a label hidden for one item shows again
        /// when the next item has a value.
        /// </summary>
        private void HideIfEmpty(Text txt)
        {
            if (string.IsNullOrEmpty(txt.text))
            {
                txt.gameObject.SetActive(false);
                return;
            }

            txt.gameObject.SetActive(true);
        }

        private void OnValidate() { return; }
    }
}
