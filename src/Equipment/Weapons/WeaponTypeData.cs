/*
 * Weapon type asset that extends the shared item data with a category, damage, a default quality,
 * an equipment type and two price curves. Weapon reads all of these. The default quality serves
 * both as the fallback and as the baseline that the price curves measure an override against.
 */
using UnityEngine;
using Vellezo.Rlcs.Equipment.Prices;
using Vellezo.Rlcs.Combat;

namespace Vellezo.Rlcs.Equipment.Weapons{
	[CreateAssetMenu (fileName = "WeaponType" ,menuName = "Rlcs/Equipment/Weapon/Type")]
	public class WeaponTypeData : BasicItem
	{
		
		[SerializeField]
		WeaponCategoryData category;


		[SerializeField]
		DamageData damage;
      
        [SerializeField]
        WeaponQuality quality;

		[SerializeField]
		EquipmentType weaponType;


		[SerializeField]
		PriceMultiplier materialQualityPriceMult;

		[SerializeField]
		PriceMultiplier craftingQualityPriceMult;

       

        public WeaponCategoryData Category { get { return category; } }
       
		public DamageData Damage{ get { return damage; } }

		public EquipmentType WeaponType{ get { return weaponType; } }


		public PriceMultiplier MaterialQualityPriceMult{ get { return materialQualityPriceMult; } }

		public PriceMultiplier CraftingQualityPriceMult{ get { return craftingQualityPriceMult; } }

		/// <summary>
		/// Internal, so only code in this assembly reads the default quality.
		/// </summary>
		internal WeaponQuality Quality { get => quality; }
	}
}
