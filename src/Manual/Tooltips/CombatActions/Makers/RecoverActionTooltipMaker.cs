/*
 * Tooltip for the recover action. The title is its localized description key, and the text is the
 * data's two-check template, localized with the current translator and returned with no extra
 * placeholders filled.
 */
using Vellezo.Rlcs.Interface.Localization;
using Vellezo.Rlcs.Manual.Tooltips.CombatActions.Data;

namespace Vellezo.Rlcs.Manual.Tooltips.CombatActions.Makers
{
    public class RecoverActionTooltipMaker : ICombatTooltipMaker
    {
        private string descriptionLocKey;
        private TwoChecksActionTooltipData data;

        public RecoverActionTooltipMaker(string descriptionLocKey, TwoChecksActionTooltipData data)
        {
            this.descriptionLocKey = descriptionLocKey;
            this.data = data;
        }

        public string ComposeTitle()
        {
            return TranslationLocator.Translator.LocalizeKey(descriptionLocKey);
        }

        public string ComposeText()
        {
            return data.ComposeText(TranslationLocator.Translator);
        }
    }
}
