/*
 * Decides whether ButtonToEquipment opens locked equipment screens, and shows the lock image to
 * match.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Rlcs.Inventory.UI
{
    public class LockEquipmentController : MonoBehaviour
    {
        [SerializeField]
        private ButtonToEquipment btnToEquipment;

        [SerializeField]
        [Tooltip("Image used to display the locked equipment status")]
        private Image lockImage;

        private Battle.Equipment.IEqLockChooser eqLockChooser;

        public void InitEqLockChooser(Battle.Equipment.IEqLockChooser eqLockChooser)
        {
            this.eqLockChooser = eqLockChooser;
            // The lock is applied again right away because OnEnable may have run before any
            // chooser was set.
            EnforceLockEquipment();
        }

        private void OnEnable()
        {
            EnforceLockEquipment();
        }

        private void EnforceLockEquipment()
        {
            // Lock unless a chooser exists and reports that an unlock is required. A null chooser
            // gives null, and null != true is true, so the missing chooser case locks.
            btnToEquipment.LockEquipment = eqLockChooser?.IsUnlockRequired() != true;
            lockImage.gameObject.SetActive(btnToEquipment.LockEquipment);
        }

        private void OnValidate() { return; }
    }
}
