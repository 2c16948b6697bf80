/*
 * Equipped weapon built from a weapon type asset plus an optional quality override. Stats are not
 * stored: each getter reads the type's damage and category data and scales it through the type's
 * quality applier. Material quality scales damage and anti-armor, and crafting quality scales
 * handiness. The constructor fixes the price multiplier once, from how the override compares with
 * the type's default quality.
 */
using UnityEngine;
using Vellezo.Rlcs.Characters.Skills;
using Vellezo.Rlcs.Equipment.Prices;
using Vellezo.Rlcs.Inventory.UI;
using Vellezo.Rlcs.Combat.Fighters.Details.Reach;
using Vellezo.Rlcs.Combat.Settings;

namespace Vellezo.Rlcs.Equipment.Weapons{
	public class Weapon : IWeapon{
		
		EquipmentType weaponType;

		DamageData damage;

		WeaponCategoryData category;

		BasicItem itemData;

		IWeaponQuality quality;

		float priceMultiplier;


		public Weapon(WeaponTypeData typeData, IWeaponQuality modQuality){
			weaponType = typeData.WeaponType;
			damage = typeData.Damage;
			category = typeData.Category;
			itemData = typeData;
			// Without an override the type's default quality is used, and the price multiplier
			// stays 1.
			quality = modQuality ?? typeData.Quality;
			priceMultiplier =CalculatePriceMultiplier(typeData,modQuality);
		}

        /// <summary>
        /// Min damage 4, base quality 5 and material quality 7 give 6. The applier never returns
        /// less than 1.
        /// </summary>
        public int MinDamage { get { return itemData.QualityApplier.ApplyQuality(damage.MinDamage,quality.MaterialQuality); } }
        public int MaxDamage { get { return itemData.QualityApplier.ApplyQuality(damage.MaxDamage,quality.MaterialQuality); } }
        public int AntiArmor { get { return itemData.QualityApplier.ApplyQuality(damage.AntiArmor, quality.MaterialQuality); } }
        /// <summary>
        /// Handiness grows 10% per crafting step above the base quality, so it can leave the 0 to 1
        /// range the inspector allows.
        /// </summary>
        public float Handiness { get { return itemData.QualityApplier.ApplyQuality(category.Handiness,quality.CraftingQuality); } }
        public int Reach { get { return category.Reach; } }
        public WeaponSkillType SkillType { get { return category.SkillType; } }
        public int MaterialQuality { get { return quality.MaterialQuality; } }
        public int CraftingQuality { get { return quality.CraftingQuality; } }
        public string ItemId { get { return itemData.ItemId; } } 
        public EquipmentType EqType { get { return weaponType; } }
        public bool IsReal { get { return true; } }


        public string DisplayName() { return itemData.ItemName;
	    }

		public Sprite Icon() { return itemData.Icon;
	    }

		public int Price() { return itemData.FullPrice (priceMultiplier);
	    }

	    public string Description(){
            return string.Empty;
	    }

	    /// <summary>
	    /// Falls back to the supplied default icon when the type has none. The captions show
	    /// crafting quality, then material quality.
	    /// </summary>
	    public void PublishImage(IItemPicture picture, Sprite defaultIcon)
		{
            Sprite icon = Icon() ?? defaultIcon;

            picture.PublishItem(icon, CraftingQuality.ToString(), MaterialQuality.ToString());
	    }

		/// <summary>
		/// A real tracker is made only when the skill type counts as enclosed-exempt and the reach
		/// is not a phalanx reach; every other weapon gets the null tracker.
		/// </summary>
		public IEnclosedExemptPenaltyTracker MakeEnclosedExemptPenaltyTracker (ISpatialSettings spatialSettings, bool isEnclosedSpace)
		{
			if (spatialSettings.IsEnclosedExemptWeapon (SkillType)&&!spatialSettings.IsPhalanxWeapon(Reach))
			{
				return new EnclosedExemptPenaltyTracker(isEnclosedSpace);	
			}
			return new NullEnclosedExemptPenaltyTracker();
		}

		/// <summary>
		/// Each quality axis is priced against the type's default with its own PriceMultiplier, and
		/// the two results are combined additively. With defaults 5 and 5, an override of crafting
		/// 7 and material 3, and the curves from PriceMultiplier's example, the factors are 1.2 and
		/// 0.81, which combine to 1.01.
		/// </summary>
		private float CalculatePriceMultiplier(WeaponTypeData typeData, IWeaponQuality modQuality){
			if(modQuality == null){
				return 1f;
			}else{
				float priceFromCQ = typeData.CraftingQualityPriceMult.CalculateMultiplier(typeData.Quality.CraftingQuality,modQuality.CraftingQuality);
				float priceFromMQ = typeData.MaterialQualityPriceMult.CalculateMultiplier(typeData.Quality.MaterialQuality,modQuality.MaterialQuality);
				return ItemUtils.CombinePriceMultiplier (priceFromCQ,priceFromMQ);
			}
		}

	}
}
