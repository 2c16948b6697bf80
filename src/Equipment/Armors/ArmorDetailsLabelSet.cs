/*
 * Asset of inspector-edited label strings for showing armor details. Space headers group the
 * strings into cover slots, protection, penalties, quality and price, and the wear button text.
 * Each string is exposed unchanged through a read-only property.
 */
using UnityEngine;

namespace Vellezo.Rlcs.Equipment.Armors
{
    public class ArmorDetailsLabelSet : ScriptableObject
    {
        /// <summary>
        /// The cover title heads the group, followed by one title for each of the six body slots
        /// that IArmorCover exposes.
        /// </summary>
        [Space(10)]
        [SerializeField] private string coverTitle;
        [SerializeField] private string headTitle;
        [SerializeField] private string neckTitle;
        [SerializeField] private string torsoTitle;
        [SerializeField] private string armTitle;
        [SerializeField] private string groinTitle;
        [SerializeField] private string legTitle;

        [Space(10)]
        [SerializeField] private string damageProtectionTitle;
        [SerializeField] private string antiArmorResistanceTitle;

        /// <summary>
        /// Penalty heading followed by the two values IArmorPenalty exposes, awareness and
        /// quickness.
        /// </summary>
        [Space(10)]
        [SerializeField] private string penaltyTitle;
        [SerializeField] private string awarenessTitle;
        [SerializeField] private string quicknessTitle;

        [Space(10)]
        [SerializeField] private string materialQualityTitle;
        [SerializeField] private string priceTitle;

        [Space(10)]
        [SerializeField][Tooltip("Text to use for the wear armor button")] private string wearVerb;

        public string CoverTitle { get { return coverTitle; } }
        public string HeadTitle { get { return headTitle; } }
        public string NeckTitle { get { return neckTitle; } }
        public string TorsoTitle { get { return torsoTitle; } }
        public string ArmTitle { get { return armTitle; } }
        public string GroinTitle { get { return groinTitle; } }
        public string LegTitle { get { return legTitle; } }
        public string DamageProtectionTitle { get { return damageProtectionTitle; } }
        public string AntiArmorResistanceTitle { get { return antiArmorResistanceTitle; } }
        public string PenaltyTitle { get { return penaltyTitle; } }
        public string AwarenessTitle { get { return awarenessTitle; } }
        public string QuicknessTitle { get { return quicknessTitle; } }
        public string MaterialQualityTitle { get { return materialQualityTitle; } }
        public string PriceTitle { get { return priceTitle; } }
        public string WearVerb { get { return wearVerb; } }

        private void OnValidate()
        {
        }
    }
}
