/*
 * Item template asset that extends BasicItem with an armor type's default cover, protection,
 * material quality, penalties, equipment type and metal flag. It also holds the three price
 * multipliers that Armor uses to price per-item overrides against these defaults.
 */
using UnityEngine;
using Vellezo.Rlcs.Inventory.UI;
using Vellezo.Rlcs.Equipment.Prices;

namespace Vellezo.Rlcs.Equipment.Armors
{
    [CreateAssetMenu(fileName = "ArmorType", menuName = "Rlcs/Equipment/Armor/Type")]
    public class ArmorTypeData : BasicItem
    {
        [SerializeField][Tooltip("This represents the default cover values for this piece of armor")]
        private ArmorCover cover;

        [SerializeField]
        private ProtectionData protection;

        [SerializeField]
        private int materialQuality;

        [SerializeField]
        private ArmorPenalty penalties;

        [SerializeField]
        private EquipmentType armorType;

        [SerializeField][Tooltip("Indicates if the armor is made of metal. Will determine, for example, which sound to play when it's hit")]
        private bool isMetal;

        /// <summary>
        /// Quality and cover use PriceMultiplier, while penalties use ReversePriceMultiplier. Armor
        /// compares each default here with an override through the matching multiplier and returns
        /// 1 for any category without an override.
        /// </summary>
        [Space(10)]
        [SerializeField]
        private PriceMultiplier qualityPriceMult;
        [SerializeField]
        private PriceMultiplier coverPriceMult;
        [SerializeField]
        private ReversePriceMultiplier penaltiesPriceMult;

        public ArmorCover Cover { get { return cover; } }
        public ProtectionData Protection { get { return protection; } }
        public int MaterialQuality { get { return materialQuality; } }
        public EquipmentType ArmorType { get { return armorType; } }
        public ArmorPenalty Penalties { get { return penalties; } }
        public bool IsMetal{ get { return isMetal; } }
        public PriceMultiplier QualityPriceMult { get { return qualityPriceMult; } }
        public PriceMultiplier CoverPriceMult { get { return coverPriceMult; } }
        public ReversePriceMultiplier PenaltiesPriceMult { get { return penaltiesPriceMult; } }
    }
}
