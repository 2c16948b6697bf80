/*
 * Category asset shared by weapon types, holding the skill used, a reach of 0 to 6 and a handiness
 * of 0 to 1 in the inspector. Weapon passes reach and skill through unchanged and scales handiness
 * by crafting quality.
 */
using UnityEngine;
using Vellezo.Rlcs.Characters.Skills;

namespace Vellezo.Rlcs.Equipment.Weapons{
	[CreateAssetMenu (fileName = "WeaponCategory" ,menuName = "Rlcs/Equipment/Weapon/Category")]
	public class WeaponCategoryData : ScriptableObject
	{
		
		[SerializeField]
		WeaponSkillType skillType;

		[Range(0,6)]
		[SerializeField]
		int reach;

		[Range(0,1)]
		[SerializeField]
		float handiness;


		public WeaponSkillType SkillType { get { return skillType; } }

        public int Reach { get { return reach; } }

		public float Handiness { get { return handiness; } }
		
	}
}
