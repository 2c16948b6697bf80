/*
 * Builds the localized multi-line details text for one armor piece, plus the localized verb used
 * to equip it. ProduceDetails writes its sections in a fixed order: cover per body area, damage
 * protection and anti-armor resistance, penalties, material quality, then price. Blank lines
 * separate the sections, and the translator is fetched once per call and shared by every row.
 * Cover and penalty rows appear only for values above zero, and the penalties header appears only
 * when at least one penalty row was written.
 */
using Vellezo.Rlcs.Equipment.Armors;
using Vellezo.Rlcs.Interface.Localization;
using Vellezo.Rlcs.Utils;
using System.Text;

namespace Vellezo.Rlcs.Inventory.UI
{
    public class ArmorDetailsWriter : IItemDetailsWriter
    {
        /// <summary>
        /// Both fields are set once by the constructor and read on every call, so one writer always
        /// describes the same armor.
        /// </summary>
        private Armor armor;
        private ArmorDetailsLabelSet labels;

        public ArmorDetailsWriter(Armor armor, ArmorDetailsLabelSet labels)
        {
            this.armor = armor;
            this.labels = labels;
        }

        public string GetEquipVerb()
        {
            return TranslationLocator.Translator.LocalizeKey(labels.WearVerb);
        }

        public string ProduceDetails()
        {
            ILocalizer translator = TranslationLocator.Translator;

            StringBuilder sb = new StringBuilder();

            // Cover
            TextComposer.AppendLine(sb, labels.CoverTitle, translator);
            // Each cover area is skipped when its value is zero or below. An armor covering only
            // torso 3 and arms 2 yields just those two rows under the cover title.
            PrintOptionalDetail(sb, labels.HeadTitle, armor.HeadCover, translator);
            PrintOptionalDetail(sb, labels.NeckTitle, armor.NeckCover, translator);
            PrintOptionalDetail(sb, labels.TorsoTitle, armor.TorsoCover, translator);
            PrintOptionalDetail(sb, labels.ArmTitle, armor.ArmCover, translator);
            PrintOptionalDetail(sb, labels.GroinTitle, armor.GroinCover, translator);
            PrintOptionalDetail(sb, labels.LegTitle, armor.LegCover, translator);

            // Damage protection / anti armor resistance
            sb.AppendLine();
            TextComposer.AppendDetailLine(sb, labels.DamageProtectionTitle, armor.DamageProtection, translator);
            TextComposer.AppendDetailLine(sb, labels.AntiArmorResistanceTitle, armor.AntiArmorResistance, translator);

            // Penalties
            sb.AppendLine();
            // PrintPenalties returns an empty string when no penalty is positive, and the check
            // below keeps that case from adding an extra empty line.
            string penalties = PrintPenalties(armor, translator);
            if (!string.IsNullOrEmpty(penalties))
            {
                sb.AppendLine(penalties);
            }

            //materials
            TextComposer.AppendDetailLine(sb, labels.MaterialQualityTitle, armor.MaterialQuality, translator);

            //price
            TextComposer.AppendDetailLine(sb, labels.PriceTitle, armor.Price(), translator);

            // Trim drops whitespace at both ends, such as line breaks left at the end of the built
            // text.
            return sb.ToString().Trim();
        }

        /// <summary>
        /// Adds a row only for strictly positive values. Both the cover rows and the penalty rows
        /// use it, so a zero or negative value never shows.
        /// </summary>
        private void PrintOptionalDetail(StringBuilder sb, string coverPartKey, int coverValue, ILocalizer translator)
        {
            if (coverValue > 0)
            {
                TextComposer.AppendDetailLine(sb, coverPartKey, coverValue, translator);
            }
        }

        /// <summary>
        /// Penalties go into their own builder so that its length shows whether any row was
        /// written. The title is inserted in front only afterwards. For example, Awareness 2 and
        /// Quickness 0 give the penalty title followed by one awareness row, and 0 and 0 give an
        /// empty string.
        /// </summary>
        private string PrintPenalties(Armor armor, ILocalizer translator)
        {
            StringBuilder sb = new StringBuilder();

            PrintOptionalDetail(sb, labels.AwarenessTitle, armor.Penalties.Awareness, translator);
            PrintOptionalDetail(sb, labels.QuicknessTitle, armor.Penalties.Quickness, translator);

            if (sb.Length > 0)
            {
                TextComposer.PrependLine(sb, labels.PenaltyTitle, translator);
                return sb.ToString();
            }

            return string.Empty;
        }
    }
}
