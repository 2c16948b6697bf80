/*
 * Weapon option for character enhancement: it inherits the point cost and adds the
 * WeaponSpecificData from which WeaponEnhancementContainer makes the weapon.
 */
using Vellezo.Rlcs.Equipment.Weapons;
using UnityEngine;

namespace Vellezo.Rlcs.Characters.Enhancement
{
    public class WeaponEnhancementData : EquipmentEnhancementData
    {
        [SerializeField] private WeaponSpecificData weaponSpecificData;

        public WeaponSpecificData WeaponSpecificData { get => weaponSpecificData; }

        protected override void OnValidate()
        {
            base.OnValidate();
        }
    }
}
