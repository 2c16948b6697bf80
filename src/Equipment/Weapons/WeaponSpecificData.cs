/*
 * Unity asset that pairs a weapon type with a quality and builds a Weapon from that pair on
 * request.
 */
using UnityEngine;

namespace Vellezo.Rlcs.Equipment.Weapons{
	[CreateAssetMenu (fileName = "WeaponSpecific" ,menuName = "Rlcs/Equipment/Weapon/Specific")]
	public class WeaponSpecificData : ScriptableObject{
		
		[SerializeField]
		WeaponTypeData weaponTypeData;
        [SerializeField]
        WeaponQuality quality;

		/// <summary>
		/// Every call constructs a new Weapon from the current Inspector-set fields.
		/// </summary>
		public Weapon MakeWeapon(){
			return new Weapon(weaponTypeData, quality);
		}

	}
}
