/*
 * Rolls one damage value between the weapon's minimum and maximum. The result depends on whichever
 * IRandom the caller supplies.
 */
using Vellezo.Rlcs.Combat.Fighters.Details;
using Vellezo.Rlcs.Equipment.Armors;
using Vellezo.Rlcs.Equipment.Weapons;
using Vellezo.Rlcs.Rng;
using UnityEngine;
namespace Vellezo.Rlcs.Equipment.Utils{
	
	public static class DamageRoller  {
		
		public static int RollDamage(IWeapon weapon, IRandom random){
			return random.RollInterval (weapon.MinDamage,weapon.MaxDamage);
		}
	}
}
