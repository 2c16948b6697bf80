/*
 * Base asset for sellable items. It stores an id, a display-name key, an icon, a base price and
 * the quality applier that item wrappers use to scale their stats.
 */
using UnityEngine;
using Vellezo.Rlcs.Equipment.Quality;
using static Vellezo.Rlcs.Interface.Localization.TranslationLocator;

namespace Vellezo.Rlcs.Equipment{
	public class BasicItem : ScriptableObject
	{

		[SerializeField]
		protected string itemId;

		[SerializeField]
		protected string itemName;

		[SerializeField]
		protected Sprite icon;

		[SerializeField]
		protected int basePrice;

		[SerializeField]
		protected FeatureQualityApplier qualityApplier;


		public string ItemId{get{return itemId;}}

		/// <summary>
		/// The stored name is a localization key and is translated on every read.
		/// </summary>
		public string ItemName{get{return Translator.LocalizeKey(itemName);}}

		public Sprite Icon{get{return icon;}}

		public int BasePrice{get{return basePrice;}}

		public FeatureQualityApplier QualityApplier{get{return qualityApplier;}}

		/// <summary>
		/// Rounds the base price times the multiplier to the nearest int, so a base of 100 at 1.01
		/// gives 101.
		/// </summary>
		public int FullPrice(float multiplier){
			return Mathf.RoundToInt (BasePrice * multiplier);
		}
	}
}
