/*
 * Unity asset, created from the Rlcs/Inventory/Slot menu, that stores a slot's name key and
 * equipment type as set in the editor.
 */
using Vellezo.Rlcs.Equipment;
using Vellezo.Rlcs.Interface.Localization;
using UnityEngine;

namespace Vellezo.Rlcs.Inventory.Slots
{
    [CreateAssetMenu(fileName = "Slot", menuName = "Rlcs/Inventory/Slot")]
    public class SlotDescriptor: ScriptableObject
    {
        [SerializeField]
        private string slotName;
        [SerializeField]
        private EquipmentType eqType;

        public string SlotName
        {
            get
            {
                // The stored name is a localization key and is translated on every read, so the
                // text follows the current translator.
                return TranslationLocator.Translator.LocalizeKey(slotName);
            }
        }

        public EquipmentType EqType
        {
            get
            {
                return eqType;
            }
        }

        void OnValidate()
        {
        }
    }
}
