/*
 * Builds the tooltip of a push against a phalanx. The title is the localized description key. The
 * text is the data's two-check template with two stance-loss multipliers formatted as percentages:
 * the victim's goes in PERCENTAGE, and the attacker's goes in SECOND_PERCENTAGE.
 */
using Vellezo.Rlcs.Interface.Localization;
using Vellezo.Rlcs.Manual.Tooltips.CombatActions.Data;
using Vellezo.Rlcs.Utils;

namespace Vellezo.Rlcs.Manual.Tooltips.CombatActions.Makers
{
    public class VsPhalanxPushActionTooltipMaker : ICombatTooltipMaker
    {
        private string descriptionLocKey;
        private float victimStanceLossMultiplier;
        private float attackerStanceLossMultiplier;
        private TwoChecksActionTooltipData data;

        /// <summary>
        /// Both multipliers are floats in adjacent parameters, so passing them in swapped order
        /// compiles and silently swaps the percentages shown.
        /// </summary>
        public VsPhalanxPushActionTooltipMaker(string descriptionLocKey, float victimStanceLossMultiplier, float attackerStanceLossMultiplier,
            TwoChecksActionTooltipData data)
        {
            this.descriptionLocKey = descriptionLocKey;
            this.victimStanceLossMultiplier = victimStanceLossMultiplier;
            this.attackerStanceLossMultiplier = attackerStanceLossMultiplier;
            this.data = data;
        }

        public string ComposeTitle()
        {
            return TranslationLocator.Translator.LocalizeKey(descriptionLocKey);
        }

        public string ComposeText()
        {
            ILocalizer translator = TranslationLocator.Translator;
            string text = data.ComposeText(translator);
            text = translator.SetParam(text, TooltipPlaceholders.PERCENTAGE, ReadableValue.ReadablePercentage(victimStanceLossMultiplier));
            // Works on the text already holding the victim's value, so the returned string has
            // both placeholders filled.
            return translator.SetParam(text, TooltipPlaceholders.SECOND_PERCENTAGE, ReadableValue.ReadablePercentage(attackerStanceLossMultiplier));
        }
    }
}
