/*
 * Builds the looting screen. InitScreen stores the tracker and listens to its equip and restore
 * events, resets the details view, creates one row per loot item by descending price, toggles the
 * no-loot text, sets the money line and wires the close button. Undo starts disabled, is enabled
 * by the first equip and calls the tracker's Reset, which restores the equipment and re-enables
 * the detail buttons.
 */
using System;
using System.Linq;
using Vellezo.Rlcs.Inventory.UI;
using Vellezo.Rlcs.Inventory.UI.Items;
using Vellezo.Rlcs.Interface.Localization;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Vellezo.Rlcs.Combat.Looting.Display.UI
{
    public class LootingScreenUI : MonoBehaviour
    {
        [SerializeField]
        [Tooltip("Used as parent of the loot item rows")]
        private RectTransform lootItemsContainer;
        [SerializeField]
        private Text txtNoLoot;
        [SerializeField]
        private ItemRow itemRowPrefab;
        [SerializeField]
        private LootItemDetailsView detailsView;

        [Space(10)]
        [SerializeField]
        [Tooltip("Title to be used when the loot comes from a fighting victory")]
        private string fightSpoilsTitle;

        [SerializeField]
        [Tooltip("Title to be used when the loot comes from a finding")]
        private string findingTitle;

        [Space(10)]
        [SerializeField]
        [Tooltip("Used for the title of this screen")]
        private Text txtTitle;

        [SerializeField]
        private AdditionalMoneyText additionalMoney;

        [Space(10)]
        [SerializeField]
        private Button btnCloseLooting;
        [SerializeField]
        [Tooltip("Button used to restore the player's eq to the state before the looting screen")]
        private Button btnUndoEquip;

        /// <summary>
        /// Null until InitScreen runs, which is why UndoEquip and OnDestroy check it.
        /// </summary>
        private LootEquipmentTracker lootEquipmentTracker;

        public void SetSpoilsTitle()
        {
            SetTitle(fightSpoilsTitle);
        }

        public void SetFindingTitle()
        {
            SetTitle(findingTitle);
        }

        public void InitScreen(LootWrapper lootWrapper, LootEquipmentTracker lootEqTracker, UnityAction closeCallback)
        {
            lootEquipmentTracker = lootEqTracker;
            lootEquipmentTracker.LootItemEquipped += LootEquipmentTracker_LootItemEquipped;
            lootEquipmentTracker.EquipmentRestored += LootEquipmentTracker_EquipmentRestored;

            detailsView.Reset();
            IItemRowSelectionHandler rowselectionHandler = new LootItemRowSelectionHandler(detailsView, lootEqTracker);
            // The no-loot text shows only when there are zero items; money alone does not hide it.
            txtNoLoot.gameObject.SetActive(lootWrapper.Items.Count() == 0);
            // Rows are ordered by price, highest first; for example, items priced 50, 200 and 120
            // get rows in the order 200, 120, 50.
            foreach (var item in lootWrapper.Items.OrderByDescending(i => i.Item.Price()))
            {
                var row = Instantiate(itemRowPrefab, lootItemsContainer);
                row.SetName(item.Item.DisplayName());
                item.PublishImage(row.Picture);
                // Every row shares one selection handler, which holds the details view and the
                // tracker.
                row.RegisterOnDisplay(item, rowselectionHandler);
            }

            additionalMoney.SetMoney(lootWrapper.Money);
            btnCloseLooting.onClick.AddListener(closeCallback);
        }

        private void Awake()
        {
            // Hooked in Awake, before InitScreen, and disabled until an item is equipped, because
            // at the start there is nothing to restore.
            btnUndoEquip.onClick.AddListener(UndoEquip);
            btnUndoEquip.interactable = false;
        }

        /// <summary>
        /// Unsubscribes from the tracker so it keeps no handlers of a destroyed screen.
        /// </summary>
        private void OnDestroy()
        {
            if (lootEquipmentTracker != null)
            {
                lootEquipmentTracker.LootItemEquipped -= LootEquipmentTracker_LootItemEquipped;
                lootEquipmentTracker.EquipmentRestored -= LootEquipmentTracker_EquipmentRestored;
            }
        }

        private void LootEquipmentTracker_LootItemEquipped(object sender, EventArgs e)
        {
            btnUndoEquip.interactable = true;
        }

        private void LootEquipmentTracker_EquipmentRestored(object sender, EventArgs e)
        {
            detailsView.OnRestoreEquipment();
        }

        private void SetTitle(string titleKey)
        {
            txtTitle.text = TranslationLocator.Translator.LocalizeKey(titleKey);
        }

        private void UndoEquip()
        {
            lootEquipmentTracker?.Reset();
            // Disabled again after Reset, since no loot item is in use any more.
            btnUndoEquip.interactable = false;
        }

        private void OnValidate()
        {
        }
    }
}
