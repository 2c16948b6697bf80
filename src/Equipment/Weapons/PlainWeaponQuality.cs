/*
 * Serializable plain-class quality pair that can be built in code rather than as an asset. The
 * values are set once in the constructor because the setters are private.
 */
using System;
using UnityEngine;

namespace Vellezo.Rlcs.Equipment.Weapons
{
	[Serializable]
    public class PlainWeaponQuality : IWeaponQuality
	{
		[SerializeField]
        private int craftingQuality;
		[SerializeField]
		private int materialQuality;

        public PlainWeaponQuality(int craftingQuality, int materialQuality){
			CraftingQuality = craftingQuality;
			MaterialQuality = materialQuality;
		}
      
        public int CraftingQuality { get => craftingQuality; private set => craftingQuality = value; }
        public int MaterialQuality { get => materialQuality; private set => materialQuality = value; }
    }
}
