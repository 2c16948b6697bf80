/*
 * Raw damage range and anti-armor for a weapon type. Weapon adjusts all three by material quality
 * before they are used in rolls or protection checks.
 */
using UnityEngine;

namespace Vellezo.Rlcs.Equipment.Weapons{

	[CreateAssetMenu (fileName = "WeaponDamage" ,menuName = "Rlcs/Equipment/Weapon/Damage")]
	public class DamageData : ScriptableObject{

		[SerializeField]
		private int minDamage;

		[SerializeField]
		private int maxDamage;

		[Space(10)]
		[SerializeField]
		private int antiArmor;

		public int MinDamage { get { return minDamage; } }

		public int MaxDamage { get { return maxDamage; } }

		public int AntiArmor { get { return antiArmor; } }

	}
}
