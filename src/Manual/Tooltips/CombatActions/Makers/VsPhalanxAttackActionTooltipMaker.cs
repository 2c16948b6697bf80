/*
 * Builds the tooltip of an attack against a phalanx. The title is the localized description key.
 * The text is the two-check template from the data, into which the helper's damage multiplier,
 * damage protection and anti-armor resistance are written in turn, each SetParam working on the
 * output of the previous one.
 */
using Vellezo.Rlcs.Combat.Actions.Helpers;
using Vellezo.Rlcs.Interface.Localization;
using Vellezo.Rlcs.Manual.Tooltips.CombatActions.Data;
using Vellezo.Rlcs.Utils;

namespace Vellezo.Rlcs.Manual.Tooltips.CombatActions.Makers
{
    public class VsPhalanxAttackActionTooltipMaker : ICombatTooltipMaker
    {
        private string descriptionLocKey;
        private VsPhalanxAttackActionHelper helper;
        private TwoChecksActionTooltipData data;

        public VsPhalanxAttackActionTooltipMaker(string descriptionLocKey, VsPhalanxAttackActionHelper helper, TwoChecksActionTooltipData data)
        {
            this.descriptionLocKey = descriptionLocKey;
            this.helper = helper;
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
            // Only the multiplier goes through ReadableValue; the next two values are passed to
            // SetParam as the helper returns them.
            text = translator.SetParam(text, TooltipPlaceholders.DAMAGE_MULTIPLIER, ReadableValue.ReadableGenericVal(helper.DamageMultiplier));
            text = translator.SetParam(text, TooltipPlaceholders.DAMAGE_VALUE, helper.DamageProtection);
            // AAR_VALUE is filled last; the three placeholders are distinct, so the order of these
            // calls does not change the result.
            return translator.SetParam(text, TooltipPlaceholders.AAR_VALUE, helper.AntiArmorResistance);
        }
    }
}
