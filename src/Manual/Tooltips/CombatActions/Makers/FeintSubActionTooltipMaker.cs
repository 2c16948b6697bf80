/*
 * Builds the tooltip of one feint sub-action. The title pairs the localized main-action name with
 * the sub-action's own name, separated by " - ". The text is the two-check template from the data,
 * with the stance-loss multiplier formatted by ReadablePercentage and written into its PERCENTAGE
 * placeholder.
 */
using Vellezo.Rlcs.Interface.Localization;
using Vellezo.Rlcs.Manual.Tooltips.CombatActions.Data;
using Vellezo.Rlcs.Utils;

namespace Vellezo.Rlcs.Manual.Tooltips.CombatActions.Makers
{
    public class FeintSubActionTooltipMaker : ICombatTooltipMaker
    {
        private string mainActionDescrLocKey;
        private string descriptionLocKey;
        /// <summary>
        /// Kept as a raw float and formatted again on each ComposeText call, so the text always
        /// shows the value the constructor was given.
        /// </summary>
        private float stanceLossMultiplier;
        private TwoChecksActionTooltipData data;

        public FeintSubActionTooltipMaker(string mainActionDescrLocKey, string descriptionLocKey, float stanceLossMultiplier, TwoChecksActionTooltipData data)
        {
            this.mainActionDescrLocKey = mainActionDescrLocKey;
            this.descriptionLocKey = descriptionLocKey;
            this.stanceLossMultiplier = stanceLossMultiplier;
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
            return translator.SetParam(data.ComposeText(translator), TooltipPlaceholders.PERCENTAGE, ReadableValue.ReadablePercentage(stanceLossMultiplier));
        }
    }
}
