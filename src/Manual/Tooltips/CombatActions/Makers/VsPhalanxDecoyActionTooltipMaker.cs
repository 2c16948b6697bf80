/*
 * Builds the tooltip of a decoy against a phalanx. The title is the localized description key. The
 * text is the data's two-check template with the stance-loss multiplier, formatted as a
 * percentage, written into the PERCENTAGE placeholder.
 */
using Vellezo.Rlcs.Interface.Localization;
using Vellezo.Rlcs.Manual.Tooltips.CombatActions.Data;
using Vellezo.Rlcs.Utils;

namespace Vellezo.Rlcs.Manual.Tooltips.CombatActions.Makers
{
    public class VsPhalanxDecoyActionTooltipMaker : ICombatTooltipMaker
    {
        private string descriptionLocKey;
        /// <summary>
        /// Stored raw and formatted only when the text is composed.
        /// </summary>
        private float stanceLossMultiplier;
        private TwoChecksActionTooltipData data;

        public VsPhalanxDecoyActionTooltipMaker(string descriptionLocKey, float stanceLossMultiplier, TwoChecksActionTooltipData data)
        {
            this.descriptionLocKey = descriptionLocKey;
            this.stanceLossMultiplier = stanceLossMultiplier;
            this.data = data;
        }

        public string ComposeTitle()
        {
            return TranslationLocator.Translator.LocalizeKey(descriptionLocKey);
        }

        public string ComposeText()
        {
            ILocalizer translator = TranslationLocator.Translator;
            return translator.SetParam(data.ComposeText(translator), TooltipPlaceholders.PERCENTAGE, ReadableValue.ReadablePercentage(stanceLossMultiplier));
        }
    }
}
