/*
 * Builds the tooltip for one body-part variant of an attack. The title joins the localized action
 * name and the body part's localized name with " - ", and the text is the two-check template from
 * the data with the part's multipliers written in. The translator is fetched from
 * TranslationLocator on every call, so the current localizer is always used.
 */
using Vellezo.Rlcs.Characters.Anatomy;
using Vellezo.Rlcs.Interface.Localization;
using Vellezo.Rlcs.Manual.Tooltips.CombatActions.Data;
using Vellezo.Rlcs.Utils;

namespace Vellezo.Rlcs.Manual.Tooltips.CombatActions.Makers
{
    public class AttackSubActionTooltipMaker : ICombatTooltipMaker
    {
        private string descriptionLocKey;
        private BodyPartType bodyPart;
        private TwoChecksActionTooltipData data;

        public AttackSubActionTooltipMaker(string descriptionLocKey, BodyPartType bodyPart, TwoChecksActionTooltipData data)
        {
            this.descriptionLocKey = descriptionLocKey;
            this.bodyPart = bodyPart;
            this.data = data;
        }

        public string ComposeTitle()
        {
            ILocalizer translator = TranslationLocator.Translator;
            return $"{translator.LocalizeKey(descriptionLocKey)} - {bodyPart.GetLocalizedBodyPartName(translator)}";
        }

        public string ComposeText()
        {
            ILocalizer translator = TranslationLocator.Translator;
            string text = data.ComposeText(translator);
            // Each SetParam works on the string returned by the previous one, so the damage and
            // fatigue damage placeholders end up filled in the same text.
            text = translator.SetParam(text, TooltipPlaceholders.DAMAGE_MULTIPLIER, ReadableValue.ReadableGenericVal(bodyPart.DamageMultiplier));
            return translator.SetParam(text, TooltipPlaceholders.FATIGUE_DAMAGE_MULTIPLIER, ReadableValue.ReadableGenericVal(bodyPart.FatigueDamageMultiplier));
        }
    }
}
