/*
 * Inspector asset holding armor-bypass tuning and exposing it read-only through
 * IArmorBypassSettings. It covers separate multipliers and no-reduction skill thresholds for
 * normal and soft-spot strikes, a cap on armor cover, and the soft-spot attack multiplier. No
 * calculation happens here, and consumers decide how the values combine.
 */
using Vellezo.Rlcs.Combat.Settings;
using UnityEngine;

namespace Vellezo.Rlcs.Combat.Settings
{
    [CreateAssetMenu(fileName = "ArmorBypassSettings", menuName = "Rlcs/Combat/Settings/ArmorBypass")]
    public class ArmorBypassSettings : ScriptableObject, IArmorBypassSettings
    {
        [SerializeField, Tooltip("The higher this value, the more an armor cover will be reduced depending on the attacker skill")]
        private float normalMultiplier = default;
        [SerializeField, Tooltip("Used in soft spot strikes. The higher this value, the more an armor cover will be reduced depending on the attacker skill. This should be higher than the normal multiplier")]
        private float softSpotMultiplier = default;
        /// <summary>
        /// The only field with a non-zero initializer. The others stay 0 until they are set in the
        /// asset.
        /// </summary>
        [SerializeField]
        private float maxArmorCover = 100;
        /// <summary>
        /// Skills equal to this value still count as unskilled, because the tooltip says "or
        /// below".
        /// </summary>
        [Space(10), SerializeField, Tooltip("At this skill level or below, no armor reduction")]
        private int normalUnskilledLevel = default;
        [SerializeField, Tooltip("Used in soft spot strikes; at this skill level or below, no armor reduction")]
        private int softSpotUnskilledLevel = default;
        [Space(10), SerializeField, Tooltip("Attack score will be multiplied by this value on soft spot strikes")]
        private float softSpotAttackCoeff = default;
        public float NormalMultiplier => normalMultiplier;
        public int NormalUnskilledLevel => normalUnskilledLevel;
        public float SoftSpotMultiplier => softSpotMultiplier;
        public int SoftSpotUnskilledLevel => softSpotUnskilledLevel;
        public float MaxArmorCover => maxArmorCover;
        public float SoftSpotAttackCoeff => softSpotAttackCoeff;
    }
}
