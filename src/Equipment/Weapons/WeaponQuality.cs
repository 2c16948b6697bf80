/*
 * Quality pair stored as an asset. A weapon type uses one as its default, and specific weapon
 * assets pass one in as an override.
 */
using UnityEngine;

namespace Vellezo.Rlcs.Equipment.Weapons{
	[CreateAssetMenu (fileName = "WeaponQuality", menuName = "Rlcs/Equipment/Weapon/Quality")]
	public class WeaponQuality : ScriptableObject, IWeaponQuality
    {

		[SerializeField]
		private int materialQuality;
		[SerializeField]
		private int craftingQuality;

		public int MaterialQuality { get { return materialQuality; } }
		public int CraftingQuality { get { return craftingQuality; } }

	}
}
