/*
 * Weapon built from a given anti-armor and damage range, with no item behind it. It reports the
 * javelin skill, the throwing equipment type, zero reach, handiness and qualities, and IsReal
 * false.
 */
using Vellezo.Rlcs.Characters.Skills;
using Vellezo.Rlcs.Combat.Fighters.Details.Reach;
using Vellezo.Rlcs.Combat.Settings;
using Vellezo.Rlcs.Inventory.UI;
using UnityEngine;
namespace Vellezo.Rlcs.Equipment.Weapons{
	public class VirtualRangedWeapon : IWeapon{

		int antiArmor;
		int minDamage;
		int maxDamage;

		public VirtualRangedWeapon(int antiArmor, int minDamage, int maxDamage){
			this.antiArmor = antiArmor;
			this.minDamage = minDamage;
			this.maxDamage = maxDamage;
		}

        public int AntiArmor => antiArmor;
        public int CraftingQuality => 0;
        public float Handiness => 0;
        public int MaterialQuality => 0;
        public int MaxDamage => maxDamage;
        public int MinDamage => minDamage;
        public int Reach => 0;
        public WeaponSkillType SkillType => WeaponSkillType.Javelin;
        public bool IsReal => false;
        public string ItemId => null;
        public EquipmentType EqType => EquipmentType.Throwing;

        public string Description()
        {
            return string.Empty;
        }

        public string DisplayName()
        {
            return string.Empty;
        }

        public Sprite Icon()
        {
            return null;
        }

        public int Price()
        {
            return 0;
        }

        /// <summary>
        /// Does nothing, so the picture keeps whatever it showed before. The default icon parameter
        /// is optional here.
        /// </summary>
        public void PublishImage(IItemPicture picture, Sprite defaultIcon = null)
        {
        }

        /// <summary>
        /// Like NullWeapon, it never tracks an enclosed-space penalty.
        /// </summary>
        public IEnclosedExemptPenaltyTracker MakeEnclosedExemptPenaltyTracker(ISpatialSettings spatialSettings, bool isEnclosedSpace)
        {
            return new NullEnclosedExemptPenaltyTracker();
        }
    }
}
