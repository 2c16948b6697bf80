/*
 * Combines price multipliers by adding their offsets from 1, so 1.2 and 0.9 give 1.1.
 */
using UnityEngine;

namespace Vellezo.Rlcs.Equipment{
	public static class ItemUtils{
		public static float CombinePriceMultiplier(this float currentMultiplier, float additionalMultiplier){
			return currentMultiplier += (additionalMultiplier - 1);
		}
	}
}
