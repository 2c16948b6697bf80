/*
 * Builds localized, decorated notices saying that a training action raised a skill. The public
 * methods pick the short sword, shield or javelin key from a SkillLocalizationKeys asset and pass
 * it to one of two private builders. Each builder localizes a template, fills its placeholders
 * through the given ILocalizer and hands the text to the NoticeEmbellisher.
 */
using Vellezo.Rlcs.Characters.Skills;
using Vellezo.Rlcs.Common.UI;
using Vellezo.Rlcs.Interface.Localization;
using UnityEngine;

namespace Vellezo.Rlcs.Characters.Training
{
    /// <summary>
    /// Describes a skill increase when there was a training action.
    /// </summary>
    public class SkillIncreaseMessage : ScriptableObject
    {
        [SerializeField]
        private SkillLocalizationKeys skillLocalizationKeys;

        /// <summary>
        /// This template holds only the skill name placeholder and is used by the overloads without
        /// a quantity.
        /// </summary>
        [SerializeField]
        [Tooltip("Skill increase message template")]
        private string skillIncreasedTemplate;

        [SerializeField]
        [Tooltip("Template for skill increase message with quantity specified")]
        private string skillIncreasedQtyTemplate;

        /// <summary>
        /// Both placeholder strings are the parameter names handed to ILocalizer.SetParam for
        /// substitution.
        /// </summary>
        [SerializeField]
        [Tooltip("Skill name placeholder")]
        private string skillNamePlaceHolder;

        [SerializeField]
        [Tooltip("Increase quantity placeholder")]
        private string qtyPlaceHolder;

        [Space(10f)]
        [SerializeField]
        [Tooltip("Decorates messages to make them more recognizable")]
        private NoticeEmbellisher noticeEmbellisher;

        public string ShortSword => skillLocalizationKeys.ShortSword;
        public string Shield => skillLocalizationKeys.Shield;
        public string Javelin => skillLocalizationKeys.Javelin;

        public string ComposeMessageShortSword(ILocalizer translator) => ComposeMessage(ShortSword, translator);
        public string ComposeMessageShield(ILocalizer translator) => ComposeMessage(Shield, translator);
        public string ComposeMessageJavelin(ILocalizer translator) => ComposeMessage(Javelin, translator);

        public string ComposeMessageShortSword(int qty, ILocalizer translator) => ComposeMessage(ShortSword, qty, translator);
        public string ComposeMessageShield(int qty, ILocalizer translator) => ComposeMessage(Shield, qty, translator);
        public string ComposeMessageJavelin(int qty, ILocalizer translator) => ComposeMessage(Javelin, qty, translator);

        private string ComposeMessage(string skillKey, ILocalizer translator)
        {
            // The localized template receives the localized skill name, not the raw key, in place
            // of its placeholder.
            var text = translator.SetParam(
                translator.LocalizeKey(skillIncreasedTemplate),
                skillNamePlaceHolder, translator.LocalizeKey(skillKey)
                );

            return noticeEmbellisher.DecorateText(text);
        }

        private string ComposeMessage(string skillKey, int qty, ILocalizer translator)
        {
            // The quantity is filled first and the skill name second, and each SetParam call works
            // on the text the previous one returned. For example, a qty of 2 replaces the quantity
            // placeholder before the name is inserted.
            var partial = translator.SetParam(
                translator.LocalizeKey(skillIncreasedQtyTemplate),
                qtyPlaceHolder, qty
                );

            var completeText = translator.SetParam(partial, skillNamePlaceHolder, translator.LocalizeKey(skillKey));

            return noticeEmbellisher.DecorateText(completeText);
        }

        private void OnValidate()
        {
        }
    }
}
