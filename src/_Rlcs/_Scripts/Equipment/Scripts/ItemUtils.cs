using UnityEngine;

namespace Vellezo.Rlcs.Equipment{
	public static class ItemUtils{
		public static float CombinePriceMultiplier(float currentMultiplier, float additionalMultiplier){
			return currentMultiplier += (additionalMultiplier - 1);
		}
	}
}
