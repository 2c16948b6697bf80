/*
 * One row of an item list: a name text, a picture, and a display button whose click behavior is
 * left to a selection handler.
 */
using Vellezo.Rlcs.Inventory.UI.Items;
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Rlcs.Inventory.UI
{
    public class ItemRow : MonoBehaviour
    {
        public ItemPicture Picture => picture;

        [SerializeField]
        private Text txtItemName;

        [SerializeField]
        private ItemPicture picture;

        [SerializeField]
        private Button btnDisplay;

        public void SetName(string name)
        {
            txtItemName.text = name;
        }

        public void RegisterOnDisplay(IItemWrapper item, IItemRowSelectionHandler rowSelectionHandler)
        {
            // Listeners are cleared before the handler registers, so a reused row keeps no click
            // handler from the item it showed before.
            btnDisplay.onClick.RemoveAllListeners();
            rowSelectionHandler.RegisterSelection(item, btnDisplay);
        }

        protected virtual void OnValidate() { return; }
    }
}
