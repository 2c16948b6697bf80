/*
 * A modal panel that shows an item's name and details; its close button clears and hides it.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Rlcs.Inventory.UI
{
    public class ItemDetailModalDisplay : MonoBehaviour
    {
        [SerializeField]
        private Text txtItemName;

        [SerializeField]
        private Text txtDetail;

        [SerializeField]
        private Button closeButton;

        public void Display(ItemInfoForDisplay displayInfo)
        {
            // Null or nameless info is ignored and the panel is left unchanged. That is why the
            // empty-name call in Clear changes no text, and only the SetActive(false) that follows
            // hides the panel.
            if (displayInfo == null || string.IsNullOrEmpty(displayInfo.Name)) { return; }

            gameObject.SetActive(true);
            txtItemName.text = displayInfo.Name;
            txtDetail.text = displayInfo.Details;
        }

        public void Clear()
        {
            Display(new ItemInfoForDisplay(string.Empty));
            gameObject.SetActive(false);
        }

        private void Awake()
        {
            closeButton.onClick.AddListener(Clear);
        }

        private void OnValidate() { return; }
    }
}
