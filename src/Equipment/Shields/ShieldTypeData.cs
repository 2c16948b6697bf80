/*
 * Shield type asset that adds defense and knockdown coefficients to the shared item data; the
 * inspector keeps both between 0 and 1.
 */
using UnityEngine;

namespace Vellezo.Rlcs.Equipment.Shields{
	[CreateAssetMenu (fileName = "ShieldType" ,menuName = "Rlcs/Equipment/Shield")]
	public class ShieldTypeData : BasicItem
    {


		[Range (0, 1f)]
		[SerializeField]
		private float defense;

		[Range (0, 1f)]
		[SerializeField]
		private float knockdown;

		public float Defense{ get { return defense; } }

		public float Knockdown{ get { return knockdown; } }

		/// <summary>
		/// Each call creates a new Shield that reads from this asset.
		/// </summary>
		public Shield MakeShield(){
			return new Shield (this);
		}
	}
}
