/*
 * Holds the localization keys for the names of the five weapon skills. They are set on the asset
 * in the Unity inspector and looked up by skill type.
 */
using UnityEngine;

namespace Vellezo.Rlcs.Characters.Skills
{
    public class SkillLocalizationKeys : ScriptableObject
    {
        /// <summary>
        /// Each key is a serialized private field exposed read-only, so values change only on the
        /// asset, not from code.
        /// </summary>
        [SerializeField]
        [Tooltip("Short sword skill name")]
        private string shortSword;
        [SerializeField]
        [Tooltip("Shield skill name")]
        private string shield;
        [SerializeField]
        [Tooltip("Javelin skill name")]
        private string javelin;
        [SerializeField]
        [Tooltip("Ace/Mace skill name")]
        private string axeMace;
        [SerializeField]
        [Tooltip("Long Sword skill name")]
        private string longSword;
        [SerializeField]
        [Tooltip("Polearm skill name")]
        private string polearm;

        public string ShortSword { get => shortSword; }
        public string Shield { get => shield; }
        public string Javelin { get => javelin; }
        public string AxeMace { get => axeMace; }
        public string LongSword { get => longSword; }
        public string Polearm { get => polearm; }

        /// <summary>
        /// Maps a WeaponSkillType to its key. Any other value, including None (which
        /// SkillTypeMatcher maps to Unarmed), yields string.Empty because no unarmed key is stored.
        /// </summary>
        public string KeyByWeaponType(WeaponSkillType wpnType)
        {
            switch (wpnType)
            {
                case WeaponSkillType.AxeMace: return AxeMace;
                case WeaponSkillType.Javelin: return Javelin;
                case WeaponSkillType.LongSword: return LongSword;
                case WeaponSkillType.Polearm: return Polearm;
                case WeaponSkillType.ShortSword: return ShortSword;
                default: return string.Empty;
            }
        }

        private void OnValidate()
        {
        }
    }
}
