/*
 * Builds localized notices saying that a value went up or down. Mood and virtue use their
 * configured name keys, while opinions pass in their own key. Each message picks the increase or
 * decrease template by the sign of the variation, fills in the localized value name and the
 * absolute amount, then passes the text to the notice embellisher for decoration.
 */
using Vellezo.Rlcs.Common.UI;
using Vellezo.Rlcs.Interface.Localization;
using Vellezo.Rlcs.Utils;
using UnityEngine;

namespace Vellezo.Rlcs.Dialogue.Messages
{
    /// <summary>
    /// Messages of a value's increase or decrease (mood, virtue, opinions)
    /// </summary>
    public class AlteredValueTemplate : ScriptableObject
    {
        [SerializeField, Tooltip("Localization key of the mood's name")]
        private string moodNameKey = default;
        [SerializeField, Tooltip("Localization key of the virtue's name")]
        private string virtueNameKey = default;

        [SerializeField, Tooltip("Localization key representing the message to use when a value increases")]
        private string increasedTemplate = default;
        [SerializeField, Tooltip("Localization key representing the message to use when a value decreases")]
        private string decreasedTemplate = default;

        [SerializeField]
        private string valueNamePlaceholder = default;
        [SerializeField]
        private string quantityPlaceholder = default;

        [SerializeField, Space(10), Tooltip("Decorates messages to make them more recognizable")]
        private NoticeEmbellisher noticeEmbellisher = default;

        public string ComposeMoodMessage(int variation, ILocalizer translator)
        {
            return ComposeMessage(moodNameKey, variation, translator);
        }

        public string ComposeVirtueMessage(int variation, ILocalizer translator)
        {
            return ComposeMessage(virtueNameKey, variation, translator);
        }

        public string ComposeOpinionMessage(string opinionNameLocKey, int variation, ILocalizer translator)
        {
            return ComposeMessage(opinionNameLocKey, variation, translator);
        }

        private string ComposeMessage(string valueNameKey, int variation, ILocalizer translator)
        {
            // Zero counts as an increase, because only a negative variation selects the decrease
            // template.
            string message = translator.LocalizeKey(variation < 0 ? decreasedTemplate : increasedTemplate);
            message = message.SetParam(valueNamePlaceholder, translator.LocalizeKey(valueNameKey));
            // The template already carries the direction, so the amount is shown without a sign.
            // For example, a variation of -3 puts 3 into the decrease message.
            message = message.SetParam(quantityPlaceholder, Mathf.Abs(variation));

            // Decoration is applied last, after both placeholders have been filled, so it acts on
            // the finished message.
            return noticeEmbellisher.DecorateText(message);
        }
    }
}
