/*
 * Asset that builds decorated notices announcing an attribute increase. Each public Compose method
 * picks one attribute's localization key and passes it to ComposeMessage. ComposeMessage localizes
 * the template and the attribute name, substitutes the name at the placeholder and hands the
 * result to the embellisher.
 */
using Vellezo.Rlcs.Characters.Attributes;
using Vellezo.Rlcs.Common.UI;
using Vellezo.Rlcs.Interface.Localization;
using UnityEngine;

namespace Vellezo.Rlcs.Characters.Workout
{
    public class AttributeIncreaseMessage : ScriptableObject
    {
        [SerializeField]
        private AttributeLocalizationKeys attributeLocalizationKeys;
        [SerializeField]
        [Tooltip("Attribute increase message template")]
        private string attributeIncreasedTemplate;
        [SerializeField] [Tooltip("Attribute name placeholder")]
        private string attributeNamePlaceHolder;

        [Space(10)] [SerializeField] [Tooltip("Decorates messages to make them more recognizable")]
        private NoticeEmbellisher noticeEmbellisher;

        /// <summary>
        /// The template is a key resolved through the localizer, while the placeholder is passed as
        /// it is to SetParam as the text to replace.
        /// </summary>
        public string AttributeIncreasedTemplate => attributeIncreasedTemplate;
        public string AttributeNamePlaceHolder => attributeNamePlaceHolder;

        public string ComposeMessageStrength(ILocalizer translator) =>
            ComposeMessage(attributeLocalizationKeys.Strength, translator);
        public string ComposeMessageEndurance(ILocalizer translator) =>
            ComposeMessage(attributeLocalizationKeys.Endurance, translator);
        public string ComposeMessageConstitution(ILocalizer translator) =>
            ComposeMessage(attributeLocalizationKeys.Constitution, translator);
        public string ComposeMessageQuickness(ILocalizer translator) =>
            ComposeMessage(attributeLocalizationKeys.Quickness, translator);
        public string ComposeMessageCoordination(ILocalizer translator) =>
            ComposeMessage(attributeLocalizationKeys.Coordination, translator);
        public string ComposeMessageCharisma(ILocalizer translator) =>
            ComposeMessage(attributeLocalizationKeys.Charisma, translator);
        public string ComposeMessageAwareness(ILocalizer translator) =>
            ComposeMessage(attributeLocalizationKeys.Awareness, translator);
        public string ComposeMessageIntellect(ILocalizer translator) =>
            ComposeMessage(attributeLocalizationKeys.Intellect, translator);

        /// <summary>
        /// For example, if the localized template contains the placeholder once, SetParam replaces
        /// it with the localized name for the Strength key before decoration; both the translator
        /// and the embellisher must be set.
        /// </summary>
        private string ComposeMessage(string attributeKey, ILocalizer translator)
        {

            var messageBase = translator.LocalizeKey(AttributeIncreasedTemplate);
            var attributeLocalized = translator.LocalizeKey(attributeKey);
            var message = translator.SetParam(messageBase, AttributeNamePlaceHolder, attributeLocalized);
            return noticeEmbellisher.DecorateText(message);

        }
        
        private void OnValidate()
        {
        }

    }
}
