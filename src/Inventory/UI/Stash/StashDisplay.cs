/*
 * Runs the stash screen. It shows the stash's name, the equipped item and one row per stashed
 * item, all supplied by an IStashDisplayContent loaded before opening. When the equipped-item view
 * reports a removal or the stash item view reports an equip, the content rebuilds its list and the
 * screen redraws everything. The screen then raises EquippedItemChanged so the slot button can
 * refresh. Closing hides the object and raises Closed.
 */
using System.Collections.Generic;
using Vellezo.Rlcs.Inventory.UI.Items;
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Rlcs.Inventory.UI.Stash
{
    public class StashDisplay: MonoBehaviour
    {
        [SerializeField]
        private Text txtStashName;
        [SerializeField]
        private Text txtStashEmpty;
        [SerializeField]
        private EquippedItemDetailsView equippedItemDisplay;
        [SerializeField]
        private EquippableItemDetailsView stashItemDisplay;
        [SerializeField]
        private ItemRow stashItemPrefab;
        [SerializeField]
        private RectTransform rowsParent;

        private IStashDisplayContent stashDisplayContent;
        private ICollection<ItemRow> rows;

        public event System.EventHandler Closed;
        public event System.EventHandler EquippedItemChanged;

        public void LoadDisplayContent(IStashDisplayContent displayContent)
        {
            this.stashDisplayContent = displayContent;
            InitializeDisplay();
        }

        public void OpenStash()
        {
            gameObject.SetActive(true);
        }

        public void CloseStash()
        {
            gameObject.SetActive(false);
            this.Closed?.Invoke(this, null);
        }

        void Awake()
        {
            // The screen starts hidden. The rows list is created afterwards, before any content
            // can be loaded.
            CloseStash();
            this.rows = new List<ItemRow>();
        }

        void OnEnable()
        {
            // View events are handled only while the screen is active, and they are detached again
            // in OnDisable.
            equippedItemDisplay.ItemRemoved += EquippedItemDisplay_ItemRemoved;
            stashItemDisplay.ItemEquipped += StashItemDisplay_ItemEquipped;
        }

        void OnDisable()
        {
            equippedItemDisplay.ItemRemoved -= EquippedItemDisplay_ItemRemoved;
            stashItemDisplay.ItemEquipped -= StashItemDisplay_ItemEquipped;
        }

        private void StashItemDisplay_ItemEquipped(object sender, System.EventArgs e)
        {
            this.OnStashChange();
        }

        private void EquippedItemDisplay_ItemRemoved(object sender, System.EventArgs e)
        {
            this.OnStashChange();
        }

        private void OnStashChange()
        {
            // Order matters here: the content must rebuild its item list before InitializeDisplay
            // recreates the rows from it.
            stashDisplayContent.RefreshStashItemList();
            InitializeDisplay();
            EquippedItemChanged?.Invoke(this, null);
        }

        private void InitializeDisplay()
        {
            txtStashName.text = stashDisplayContent.StashName;
            stashItemDisplay.Reset();
            stashDisplayContent.ViewEquippedItem(equippedItemDisplay);
            CreateRows();
        }

        void CreateRows()
        {
            // Old row objects are destroyed first, so repeated refreshes do not stack new rows on
            // top of stale ones.
            ClearRows();

            // One handler is shared by all rows, and it routes every row click to the same stash
            // item details view.
            IItemRowSelectionHandler selectionHandler = new StashItemRowSelectionHandler(
                this.stashItemDisplay
            );

            foreach(IItemWrapper item in stashDisplayContent.StashItems)
            {
                ItemRow row = Instantiate(stashItemPrefab, rowsParent);
                row.SetName(
                    item.Item.DisplayName()
                );
                item.PublishImage(row.Picture);
                row.RegisterOnDisplay(item, selectionHandler);
                rows.Add(row);
            }

            // The empty-stash text shows only when no rows were made. With 0 items it is shown;
            // with 3 items it is hidden.
            txtStashEmpty.gameObject.SetActive(rows.Count == 0);
        }

        void ClearRows()
        {
            foreach (ItemRow row in rows)
            {
                Destroy(row.gameObject);
            }
            rows.Clear();
        }

        void OnValidate()
        {
        }
    }
}
