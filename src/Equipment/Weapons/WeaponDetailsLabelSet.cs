/*
 * Holds the caption strings for each row of the weapon details view, the verb for wielding, and
 * the SkillLocalizationKeys asset used to name skill types. The getters return the stored strings
 * unchanged. Unlike most equipment assets here, it has no asset menu entry.
 */
using Vellezo.Rlcs.Characters.Skills;
using UnityEngine;

namespace Vellezo.Rlcs.Equipment.Weapons{
	public class WeaponDetailsLabelSet : ScriptableObject
	{
		[SerializeField]
		string skillTypeTitle;

		[SerializeField]
		string damageTitle;

		[SerializeField]
		string reachTitle;

		[SerializeField]
		string handinessTitle;

		[SerializeField]
		string antiArmorTitle;

		[SerializeField]
		string craftingQualityTitle;

		[SerializeField]
		string materialQualityTitle;

		[SerializeField]
		string priceTitle;

		[Space(10)]
		[SerializeField]
		string wieldVerb;

		[Space(10)]
		[SerializeField]
		SkillLocalizationKeys skillLocKeys;


		public string SkillTypeTitle{ get { return skillTypeTitle; } }
        public string DamageTitle { get { return damageTitle; } }
        public string ReachTitle { get { return reachTitle; } }
        public string HandinessTitle { get { return handinessTitle; } }
        public string AntiArmorTitle { get { return antiArmorTitle; } }
        public string CraftingQualityTitle { get { return craftingQualityTitle; } }
        public string MaterialQualityTitle { get { return materialQualityTitle; } }
        public string PriceTitle { get { return priceTitle; } }

        public SkillLocalizationKeys SkillLocKeys { get { return skillLocKeys; } }

		public string WieldVerb { get { return wieldVerb; } }


		void OnValidate(){
		}
	}
}
