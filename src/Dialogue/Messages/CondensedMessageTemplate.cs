/*
 * Produces a short localized line for a mood or opinion change. One template receives the
 * localized value name and the signed change, and the whole line is wrapped in a color picked by
 * the change's sign.
 */
using Vellezo.Rlcs.Interface.Localization;
using Vellezo.Rlcs.Utils;
using UnityEngine;

namespace Vellezo.Rlcs.Dialogue.Messages
{
    /// <summary>
    /// Short messages of a value's change (i.e. "Mood -2"), colored by the change's sign
    /// </summary>
    public class CondensedMessageTemplate : ScriptableObject
    {
        [SerializeField, Tooltip("Localization key of the mood's name")]
        private string moodNameKey = default;

        [SerializeField, Tooltip("Localization key of the condensed message")]
        private string condensedTemplate = default;
        [SerializeField]
        private string valueNamePlaceholder = default;
        [SerializeField]
        private string changePlaceholder = default;

        [SerializeField, Space(10)]
        private Color increaseColor = default;
        [SerializeField]
        private Color decreaseColor = default;

        public string GetMoodMessage(int change, ILocalizer translator)
        {
            return GetMessage(moodNameKey, change, translator);
        }

        public string GetOpinionMessage(string opinionNameLocKey, int change, ILocalizer translator)
        {
            return GetMessage(opinionNameLocKey, change, translator);
        }

        private string GetMessage(string valueNameKey, int change, ILocalizer translator)
        {
            string message = translator.LocalizeKey(condensedTemplate);
            message = message.SetParam(valueNamePlaceholder, translator.LocalizeKey(valueNameKey));
            // Positive changes get an explicit plus sign, while negative ones already carry a
            // minus from ToString. For example, 2 gives "+2", -2 gives "-2" and 0 stays "0".
            message = message.SetParam(changePlaceholder, change > 0 ? "+" + change : change.ToString());

            // Zero is colored as an increase, because only values below zero choose the decrease
            // color.
            return message.RichTextEncloseColorTag(change < 0 ? decreaseColor : increaseColor);
        }
    }
}
