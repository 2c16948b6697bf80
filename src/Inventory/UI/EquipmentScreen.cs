/*
 * Controls the equipment window. It starts hidden; Open shows it and refreshes the slot images,
 * the shield image and the javelin count, and Close hides it and raises Closed so its owner can
 * dispose of it. While active, it listens to the stash display's EquippedItemChanged event and
 * refreshes the cover and damage summaries in response. LockEquipment passes a single localized
 * message to every main slot button.
 */
using Vellezo.Rlcs.Inventory.UI.Slots;
using Vellezo.Rlcs.Inventory.UI.Stash;
using Vellezo.Rlcs.Inventory.UI.Summaries;
using Vellezo.Rlcs.Interface.Localization;
using Vellezo.Rlcs.Manual;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Rlcs.Inventory.UI
{
    public class EquipmentScreen : MonoBehaviour
    {
        [SerializeField]
        private SlotButtonMain[] slotButtons;

        [SerializeField]
        private ShieldSlotButton shieldSlotButton;

        [SerializeField]
        private JavelinsRemaining javelinsRemaining;

        [SerializeField]
        private CoverSummary coverSummary;

        [SerializeField]
        private DamageSummary damageSummary;

        [SerializeField]
        [Tooltip("This message is shown when the user attempts to change an equipped item on a locked equipped screen")]
        private string lockMessage;

        [SerializeField]
        [Tooltip("The main stash screen")]
        [Space(10f)]
        private StashDisplay stashScreen;

        [HeaderAttribute("Help")]
        [SerializeField]
        [Space(10f)]
        private Button btnHelp;

        [SerializeField]
        private EquipmentHelpRunner helpRunner;

        /// <summary>
        /// Close raises this with null event args. ButtonToEquipment reacts by destroying the
        /// instance.
        /// </summary>
        public event EventHandler Closed;

        public void Open()
        {
            // Activating the object triggers OnEnable, so the stash subscription is in place
            // before the slot images are loaded.
            gameObject.SetActive(true);
            foreach (var button in slotButtons)
            {
                button.LoadItemImage();
            }
            shieldSlotButton.ShowImage();
            javelinsRemaining.RefreshCurrentJavelins();
        }

        public void Close()
        {
            gameObject.SetActive(false);
            Closed?.Invoke(this, null);
        }

        public void LockEquipment()
        {
            // The lock message is localized once and the same text is given to every slot button.
            string txtLock = TranslationLocator.Translator.LocalizeKey(lockMessage);
            foreach (var button in slotButtons)
            {
                button.LockSlot(txtLock);
            }
        }

        private void Awake()
        {
            // Hiding the object here keeps a freshly instantiated screen invisible until Open is
            // called.
            gameObject.SetActive(false);
            btnHelp.onClick.AddListener(helpRunner.Run);
        }

        private void OnEnable()
        {
            // The subscription follows enable and disable, so a hidden screen does not refresh its
            // summaries.
            stashScreen.EquippedItemChanged += StashScreen_EquippedItemChanged;
        }

        private void OnDisable()
        {
            stashScreen.EquippedItemChanged -= StashScreen_EquippedItemChanged;
        }

        private void StashScreen_EquippedItemChanged(object sender, EventArgs e)
        {
            coverSummary.Refresh();
            damageSummary.Refresh();
        }

        private void OnValidate() { return; }
    }
}
