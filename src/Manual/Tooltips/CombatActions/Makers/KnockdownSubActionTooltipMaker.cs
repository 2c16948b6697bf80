/*
 * Builds the tooltip of one knockdown sub-action. The title is "main action - sub-action", both
 * localized from their keys. The text is the two-check template from the data, with the victim's
 * stance-loss multiplier, formatted as a percentage, put in the PERCENTAGE placeholder.
 */
using Vellezo.Rlcs.Interface.Localization;
using Vellezo.Rlcs.Manual.Tooltips.CombatActions.Data;
using Vellezo.Rlcs.Utils;

namespace Vellezo.Rlcs.Manual.Tooltips.CombatActions.Makers
{
    public class KnockdownSubActionTooltipMaker : ICombatTooltipMaker
    {
        private string mainActionDescrLocKey;
        private string descriptionLocKey;
        /// <summary>
        /// The only number substituted into the text; the main-action key affects the title alone.
        /// </summary>
        private float victimStanceLossMultiplier;
        private TwoChecksActionTooltipData data;

        public KnockdownSubActionTooltipMaker(string mainActionDescrLocKey, string descriptionLocKey, float victimStanceLossMultiplier, TwoChecksActionTooltipData data)
        {
            this.mainActionDescrLocKey = mainActionDescrLocKey;
            this.descriptionLocKey = descriptionLocKey;
            this.victimStanceLossMultiplier = victimStanceLossMultiplier;
            this.data = data;
        }

        public string ComposeTitle()
        {
            ILocalizer translator = TranslationLocator.Translator;
            return $"{translator.LocalizeKey(mainActionDescrLocKey)} - {translator.LocalizeKey(descriptionLocKey)}";
        }

        public string ComposeText()
        {
            ILocalizer translator = TranslationLocator.Translator;
            // The template is localized first and only then is PERCENTAGE replaced, so the
            // placeholder is looked for in the localized text, not in the key.
            return translator.SetParam(data.ComposeText(translator), TooltipPlaceholders.PERCENTAGE, ReadableValue.ReadablePercentage(victimStanceLossMultiplier));
        }
    }
}
