/*
 * Adjusts item stats by how far a quality level sits from this asset's base quality.
 */
using UnityEngine;

namespace Vellezo.Rlcs.Equipment.Quality{
	[CreateAssetMenu (fileName = "QualityApplier" ,menuName = "Rlcs/Equipment/Quality/Applier")]
	public class FeatureQualityApplier : ScriptableObject, IQualityApplier {

		[SerializeField]
		private int baseQuality;


		public int BaseQuality{ get { return baseQuality; } }




		/// <summary>
		/// Adds the quality difference and floors the result at 1. Feature 4, base 5 and quality 2
		/// give 4 − 3 = 1.
		/// </summary>
		public int ApplyQuality(int featureValue, int qualityLevel){
			return Mathf.Max (featureValue + (qualityLevel-baseQuality), 1);
		}

		/// <summary>
		/// Scales by 10% per quality step, with no floor. Base 5 and quality 7 give ×1.2.
		/// </summary>
		public float ApplyQuality(float featureValue, int qualityLevel){
			float qualityMult = 1 + ((qualityLevel-baseQuality) / 10f);

			return featureValue * qualityMult;
		}

	}
}
