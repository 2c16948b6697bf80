/*
 * Turns the gap between an item's default value and its actual value into a price factor. The
 * factor grows linearly above the default and shrinks geometrically below it.
 */
using UnityEngine;

namespace Vellezo.Rlcs.Equipment.Prices{
	
	[CreateAssetMenu (fileName = "PriceMultiplier" ,menuName = "Rlcs/Equipment/Prices/Multiplier")]
	public class PriceMultiplier : ScriptableObject {

        [SerializeField]
        [Tooltip ("Used when the current value is above the value defined as default for this item type")]
        protected float positiveMult;

        [SerializeField]
        [Tooltip ("Used when the current value is below the value defined as default for this item type")]
        protected float negativeMult;

		

		/// <summary>
		/// Equal values give 1. Above the default: default 5, current 7 and positiveMult 0.1 give 1
		/// + 2 × 0.1 = 1.2. Below it: default 5, current 3 and negativeMult 0.9 give 0.9² = 0.81.
		/// </summary>
		public virtual float CalculateMultiplier(int defaultValue,int currentValue){
			if (defaultValue == currentValue) {
				return 1;
			} else if (defaultValue < currentValue) {
				return 1 + ((float)(currentValue - defaultValue) * positiveMult);
			} else {
				return Mathf.Pow (negativeMult, (float)(defaultValue - currentValue)); 
			}
		}

    }
}
