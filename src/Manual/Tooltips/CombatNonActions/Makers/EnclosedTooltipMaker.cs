/*
 * Turns an EnclosedTooltipData asset into a tooltip. The title is the localized name key. The text
 * is the localized content with three values from the data's spatial settings written into its
 * placeholders, each highlighted by the colorant. The values are read from the settings on every
 * ComposeText call, not cached, so the text follows the current settings.
 */
using Vellezo.Rlcs.Interface.Localization;
using Vellezo.Rlcs.Manual.Tooltips.CombatActions;
using Vellezo.Rlcs.Manual.Tooltips.CombatNonActions.Data;
using Vellezo.Rlcs.Utils;

namespace Vellezo.Rlcs.Manual.Tooltips.CombatNonActions.Makers
{
    /// <summary>
    /// Tooltip of the enclosed space condition: its content shows the penalties and the reach limit of the spatial settings.
    /// </summary>
    public class EnclosedTooltipMaker : ICombatTooltipMaker
    {
        private string tooltipNameLocKey;
        private EnclosedTooltipData tooltipData;
        /// <summary>
        /// Used only to wrap each substituted value; the surrounding localized text is left as it
        /// is.
        /// </summary>
        private CombatTooltipColorant colorant;

        public EnclosedTooltipMaker(string tooltipNameLocKey, EnclosedTooltipData tooltipData, CombatTooltipColorant colorant)
        {
            this.tooltipNameLocKey = tooltipNameLocKey;
            this.tooltipData = tooltipData;
            this.colorant = colorant;
        }

        public string ComposeText()
        {
            ILocalizer translator = TranslationLocator.Translator;
            var settings = tooltipData.SpatialSettings;

            string text = translator.LocalizeKey(tooltipData.Content);
            // PERCENTAGE takes the attack coefficient and SECOND_PERCENTAGE the defense one; each
            // value is formatted first, so the colorant wraps the finished string.
            text = translator.SetParam(text, TooltipPlaceholders.PERCENTAGE,
                colorant.HighlightText(ReadableValue.ReadablePercentage(settings.EnclosedSpaceAttackCoefficient)));
            text = translator.SetParam(text, TooltipPlaceholders.SECOND_PERCENTAGE,
                colorant.HighlightText(ReadableValue.ReadablePercentage(settings.EnclosedSpaceDefenseCoefficient)));
            // The maximum reach goes through the integer formatter instead of the percentage one,
            // and fills the REACH placeholder.
            return translator.SetParam(text, TooltipPlaceholders.REACH,
                colorant.HighlightText(ReadableValue.ReadableGenericValInteger(settings.EnclosedSpaceMaxReach)));
        }

        public string ComposeTitle()
        {
            return TranslationLocator.Translator.LocalizeKey(tooltipNameLocKey);
        }
    }
}
