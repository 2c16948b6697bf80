/*
 * Extends the inherited equipment enhancement data with a serialized armor-specific data field,
 * which is exposed read-only. Its OnValidate only calls the base.
 */
using Vellezo.Rlcs.Equipment.Armors;
using UnityEngine;

namespace Vellezo.Rlcs.Characters.Enhancement
{
    public class ArmorEnhancementData : EquipmentEnhancementData
    {
        [SerializeField]
        private ArmorSpecificData armorSpecificData;

        public ArmorSpecificData ArmorSpecificData { get => armorSpecificData; }

        protected override void OnValidate()
        {
            base.OnValidate();
        }
    }
}
