using Vellezo.Rlcs.Characters.Anatomy;
using Vellezo.Rlcs.Characters.Skills;
using Vellezo.Rlcs.Combat.Fighters.Details.Reach;
using Vellezo.Rlcs.Combat.Settings;
using Vellezo.Rlcs.Inventory.UI;
using UnityEngine;
namespace Vellezo.Rlcs.Equipment.Weapons{
	/// <summary>
	/// Weapon used when nothing real is held. Damage, anti-armor, reach and handiness come from the
	/// natural body parameters passed in. Every item-related member is empty, zero or null, the
	/// skill type is None, and IsReal returns false, unlike Weapon.
	/// </summary>
	public class NullWeapon : IWeapon
	{

		IBodyParameters naturalBodyParams;

		public NullWeapon(IBodyParameters naturalBodyParams){
            this.naturalBodyParams = naturalBodyParams;
		}

		public int AntiArmor {
			get {
				return naturalBodyParams.AntiArmor;
			}
		}

		public int CraftingQuality {
			get {
				return 0;
			}
		}

		public string ItemId {
			get {
				return null;
			}
		}

		public EquipmentType EqType {
			get {
				return EquipmentType.Weapon;
			}
		}

		public float Handiness {
			get {
				return naturalBodyParams.Handiness;
			}
		}

		public int MaterialQuality {
			get {
				return 0;
			}
		}

		public int MaxDamage { get {
				return naturalBodyParams.MaxDamage; } }

		public int MinDamage {
			get {
				return naturalBodyParams.MinDamage;
			}
		}

		public int Reach {
			get {
				return naturalBodyParams.Reach;
			}
		}

		public WeaponSkillType SkillType {
			get {
				return WeaponSkillType.None;
			}
		}

		public bool IsReal {
			get {
				return false;
			}
		}

		public string DisplayName ()
		{
			return string.Empty;
		}

		public Sprite Icon ()
		{
			return null;
		}

		public int Price ()
		{
			return 0;
		}

		public string Description ()
		{
			return string.Empty;
		}

		public void PublishImage (IItemPicture picture, Sprite defaultIcon)
		{
            // Shows the caller's default icon with empty quality captions, since there is no item
            // icon to use.
            picture.PublishItem(defaultIcon, string.Empty, string.Empty);
		}

		public IEnclosedExemptPenaltyTracker MakeEnclosedExemptPenaltyTracker (ISpatialSettings spatialSettings, bool isEnclosedSpace)
		{
			// Returns the null tracker whatever settings or space are given, so no enclosed-space
			// penalty is tracked.
			return new NullEnclosedExemptPenaltyTracker();
		}
	}
}
