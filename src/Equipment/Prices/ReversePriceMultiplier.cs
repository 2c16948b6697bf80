/*
 * Reversed price curve: it swaps the argument order, so values below the default take the linear
 * branch and values above it take the power branch.
 */
using UnityEngine;

namespace Vellezo.Rlcs.Equipment.Prices{
	[CreateAssetMenu (fileName = "ReversePriceMultiplier" ,menuName = "Rlcs/Equipment/Prices/ReverseMultiplier")]
	public class ReversePriceMultiplier : PriceMultiplier {


		public override float CalculateMultiplier (int defaultValue, int currentValue)
		{
			return base.CalculateMultiplier (currentValue, defaultValue);
		}
	}
}
