/*
 * Produces localized details for a shield, plus the localized hold verb used as the equip button
 * label. The details are the defense and knockdown coefficients formatted with ReadableUnitTo100,
 * a blank line, then the price, and every row is written whatever its value.
 */
using Vellezo.Rlcs.Equipment.Shields;
using Vellezo.Rlcs.Interface.Localization;
using Vellezo.Rlcs.Utils;
using System.Text;

namespace Vellezo.Rlcs.Inventory.UI
{
    public class ShieldDetailWriter : IItemDetailsWriter
    {
        private Shield shield;
        private ShieldDetailsLabelSet labels;

        public ShieldDetailWriter(Shield shield, ShieldDetailsLabelSet labels)
        {
            this.shield = shield;
            this.labels = labels;
        }

        public string GetEquipVerb()
        {
            return TranslationLocator.Translator.LocalizeKey(labels.HoldVerb);
        }

        public string ProduceDetails()
        {
            var translator = TranslationLocator.Translator;
            StringBuilder sb = new StringBuilder();

            TextComposer.AppendDetailLine(sb, labels.DefenseCoeffTitle, ReadableValue.ReadableUnitTo100(shield.DefenseCoeff), translator);
            TextComposer.AppendDetailLine(sb, labels.KnockdownCoeffTitle, ReadableValue.ReadableUnitTo100(shield.KnockDownCoeff), translator);

            sb.AppendLine();
            TextComposer.AppendDetailLine(sb, labels.PriceTitle, shield.Price(), translator);

            // Trim removes whitespace at both ends of the built text.
            return sb.ToString().Trim();
        }
    }
}
