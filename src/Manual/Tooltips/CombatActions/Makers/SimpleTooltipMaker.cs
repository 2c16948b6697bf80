/*
 * Tooltip with no numbers in it. Both the title and the text are single localization lookups: the
 * description key for the title and the data's Content key for the body.
 */
using Vellezo.Rlcs.Interface.Localization;
using Vellezo.Rlcs.Manual.Tooltips.CombatActions.Data;

namespace Vellezo.Rlcs.Manual.Tooltips.CombatActions.Makers
{
    public class SimpleTooltipMaker : ICombatTooltipMaker
    {
        private string descriptionLocKey;
        private SimpleTooltipData data;

        public SimpleTooltipMaker(string descriptionLocKey, SimpleTooltipData data)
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
            return TranslationLocator.Translator.LocalizeKey(data.Content);
        }
    }
}
