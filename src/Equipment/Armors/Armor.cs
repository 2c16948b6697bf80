/*
 * Builds one concrete armor item from an ArmorTypeData template plus optional overrides for cover,
 * material quality and penalties, and exposes it through IItem. A null override falls back to the
 * template's value. A non-null override is priced by comparing it with the template's value
 * through the template's price multipliers. The three category multipliers are folded into one
 * factor once, in the constructor, and Price hands that factor to the template's FullPrice.
 * Protection values are not stored adjusted; they are recomputed from the template's base
 * protection and the current material quality on every read.
 */
using UnityEngine;
using Vellezo.Rlcs.Inventory.UI;
using Vellezo.Rlcs.Equipment.Prices;

namespace Vellezo.Rlcs.Equipment.Armors
{
    public class Armor : IItem
    {
        private EquipmentType armorType;
        private IArmorCover cover;
        private ProtectionData protection;
        private BasicItem itemData;
        private int materialQuality;
        private IArmorPenalty penalties;
        private float priceMultiplier;
        private bool isMetal;

        /// <summary>
        /// Any override may be null; ArmorSpecificData passes null for a negative serialized
        /// quality, while ArmorGenerator always passes all three.
        /// </summary>
        public Armor(ArmorTypeData typeData, IArmorCover modCover, int? modMQ, IArmorPenalty modPenalties)
        {
            armorType = typeData.ArmorType;
            protection = typeData.Protection;
            itemData = typeData;
            cover = modCover ?? typeData.Cover;
            materialQuality = modMQ ?? typeData.MaterialQuality;
            Penalties = modPenalties ?? typeData.Penalties;
            isMetal = typeData.IsMetal;

            // The price factor is computed only here, so assigning Penalties later changes the
            // penalty values but not the price.
            priceMultiplier = TotalPriceMultiplier(CalculatePriceMultiplier(typeData, modCover),
                CalculatePriceMultiplier(typeData, modPenalties),
                CalculatePriceMultiplier(typeData, modMQ));
        }

        public int HeadCover { get { return cover.Head; } }
        public int NeckCover { get { return cover.Neck; } }
        public int TorsoCover { get { return cover.Torso; } }
        public int ArmCover { get { return cover.Arm; } }
        public int LegCover { get { return cover.Leg; } }
        public int GroinCover { get { return cover.Groin; } }
        /// <summary>
        /// Passes the template's base value and the material quality to the template's
        /// QualityApplier on every read; AntiArmorResistance below works the same way.
        /// </summary>
        public int DamageProtection { get { return itemData.QualityApplier.ApplyQuality(protection.DamageProtection, MaterialQuality); } }
        public int AntiArmorResistance { get { return itemData.QualityApplier.ApplyQuality(protection.AntiArmorResistance, MaterialQuality); } }
        public int MaterialQuality
        {get {return materialQuality;}}
        public string ItemId { get { return itemData.ItemId; } }
        public EquipmentType EqType{ get { return armorType; } }
        public IArmorPenalty Penalties { get { return penalties; } set { penalties = value; } }
        public bool IsMetal { get { return isMetal; } }

        public string DisplayName()
        {
            return itemData.ItemName;
        }

        public string Description()
        {
            return string.Empty;
        }

        public Sprite Icon()
        {
            return itemData.Icon;
        }

        public int Price()
        {
            return itemData.FullPrice(priceMultiplier);
        }

        public void PublishImage(IItemPicture picture, Sprite defaultIcon)
        {
            // Publishes the icon with the material quality as its text, so quality 3 shows as "3".
            picture.PublishItem(Icon(), string.Empty, MaterialQuality.ToString());
        }

        /// <summary>
        /// Compares each of the six override slots with the template's default cover through
        /// CoverPriceMult and chains the results with CombinePriceMultiplier in head, neck, torso,
        /// arm, groin, leg order; with no override it returns 1.
        /// </summary>
        private float CalculatePriceMultiplier(ArmorTypeData typeData, IArmorCover modCover)
        {
            if (modCover == null) return 1;
            return typeData.CoverPriceMult.CalculateMultiplier(typeData.Cover.Head, modCover.Head)
                .CombinePriceMultiplier(typeData.CoverPriceMult.CalculateMultiplier(typeData.Cover.Neck, modCover.Neck))
                .CombinePriceMultiplier(typeData.CoverPriceMult.CalculateMultiplier(typeData.Cover.Torso, modCover.Torso))
                .CombinePriceMultiplier(typeData.CoverPriceMult.CalculateMultiplier(typeData.Cover.Arm, modCover.Arm))
                .CombinePriceMultiplier(typeData.CoverPriceMult.CalculateMultiplier(typeData.Cover.Groin, modCover.Groin))
                .CombinePriceMultiplier(typeData.CoverPriceMult.CalculateMultiplier(typeData.Cover.Leg, modCover.Leg));
        }

        /// <summary>
        /// Penalties use a ReversePriceMultiplier over awareness, then quickness, chained the same
        /// way.
        /// </summary>
        private float CalculatePriceMultiplier(ArmorTypeData typeData, IArmorPenalty modPenalties)
        {
            if (modPenalties == null) return 1;
            return typeData.PenaltiesPriceMult.CalculateMultiplier(typeData.Penalties.Awareness, modPenalties.Awareness)
                .CombinePriceMultiplier(typeData.PenaltiesPriceMult.CalculateMultiplier(typeData.Penalties.Quickness, modPenalties.Quickness));
        }

        /// <summary>
        /// Compares the template's material quality with the override value through
        /// QualityPriceMult.
        /// </summary>
        private float CalculatePriceMultiplier(ArmorTypeData typeData, int? modMQ)
        {
            if (modMQ == null) return 1;
            return typeData.QualityPriceMult.CalculateMultiplier(typeData.MaterialQuality, modMQ.Value);
        }

        /// <summary>
        /// Chains cover, then penalties, then quality into the single factor stored in
        /// priceMultiplier.
        /// </summary>
        private float TotalPriceMultiplier(float coverMultiplier, float penaltiesMultiplier, float qualityMultiplier)
        {
            return coverMultiplier
                .CombinePriceMultiplier(penaltiesMultiplier)
                .CombinePriceMultiplier(qualityMultiplier);
        }
    }
}
