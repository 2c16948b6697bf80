/*
 * Reduces armor's damage protection when a weapon's anti-armor exceeds the armor's resistance to
 * it.
 */
using UnityEngine;
using Vellezo.Rlcs.Equipment.Armors;
using Vellezo.Rlcs.Equipment.Weapons;

namespace Vellezo.Rlcs.Equipment.Utils{
	public static class DamageProtectionCalculator{

		public static int CalculateDamageProtection(IWeapon weapon, Armor armor){
			return CalculateDamageProtection (weapon, armor.AntiArmorResistance, armor.DamageProtection); 
		}

		/// <summary>
		/// Gives full protection when the resistance meets the weapon's anti-armor; otherwise the
		/// protection is scaled down and floored. Protection 10, resistance 3 and anti-armor 4 give
		/// 7.
		/// </summary>
		public static int CalculateDamageProtection(IWeapon weapon, int antiArmorResistance, int damageProtection){
			if (antiArmorResistance >= weapon.AntiArmor) {
				return damageProtection;
			}
			return Mathf.FloorToInt ((float)damageProtection * ((float)antiArmorResistance / (float)weapon.AntiArmor));
		}
	}
}
