/*
 * Wires the sibling Button's click to closing the assigned EquipmentScreen. RequireComponent
 * ensures the Button fetched in Awake exists, but eqScreen must be assigned in the inspector.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Rlcs.Inventory.UI
{
    [RequireComponent(typeof(Button))]
    public class ButtonCloseEquipment : MonoBehaviour
    {
        [SerializeField]
        private EquipmentScreen eqScreen;

        private void Awake()
        {
            var btnClose = GetComponent<Button>();
            btnClose.onClick.AddListener(eqScreen.Close);
        }
        private void OnValidate() { return; }
    }
}
