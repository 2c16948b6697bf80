/*
 * Asset holding an armor type's base damage protection and anti-armor resistance; Armor reads them
 * through its template and adjusts them by material quality on each read.
 */
using UnityEngine;

namespace Vellezo.Rlcs.Equipment.Armors
{
    [CreateAssetMenu(fileName = "Protection", menuName = "Rlcs/Equipment/Armor/Protection")]
    public class ProtectionData : ScriptableObject
    {
        [SerializeField]
        private int damageProtection;

        [SerializeField]
        private int antiArmorResistance;

        public int DamageProtection { get { return damageProtection; } }
        public int AntiArmorResistance { get { return antiArmorResistance; } }
    }
}
