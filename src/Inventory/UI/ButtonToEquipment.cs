/*
 * Opens a new EquipmentScreen instance from a prefab on each click of the assigned button,
 * optionally locking its slots. It destroys that instance when the instance raises Closed.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Rlcs.Inventory.UI
{
    public class ButtonToEquipment : MonoBehaviour
    {
        [SerializeField]
        private EquipmentScreen eqScreenPrefab;

        [SerializeField]
        private Button btnToEquipment;

        [SerializeField]
        [Tooltip("If true, the player won't be able to change their equipment on the new window")]
        private bool lockEquipment;

        /// <summary>
        /// LockEquipmentController sets this property. It is read only at click time, so a change
        /// applies to the next screen opened, not to one already open.
        /// </summary>
        public bool LockEquipment
        {
            get => lockEquipment;
            set => lockEquipment = value;
        }

        private EquipmentScreen openEqScreen;

        private void Awake()
        {
            btnToEquipment.onClick.AddListener(OpenEquipmentScreen);
        }

        /// <summary>
        /// openEqScreen holds only the most recently opened instance. The lock is applied after
        /// Open, and Closed is subscribed last.
        /// </summary>
        private void OpenEquipmentScreen()
        {
            openEqScreen = Instantiate(eqScreenPrefab);
            openEqScreen.Open();
            if (lockEquipment)
            {
                openEqScreen.LockEquipment();
            }
            openEqScreen.Closed += OpenEqScreen_Closed;
        }

        private void OpenEqScreen_Closed(object sender, EventArgs e)
        {
            // Unsubscribing before Destroy keeps this handler from staying attached to a screen
            // that no longer exists.
            openEqScreen.Closed -= OpenEqScreen_Closed;
            Destroy(openEqScreen.gameObject);
        }

        private void OnValidate() { return; }
    }
}
