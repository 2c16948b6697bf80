/*
 * Builds colored money notices from localized templates. Each public method picks a template key.
 * MoneyMessage localizes it, fills in the quantity and the singular or plural currency name, and
 * decorates the result.
 */
using Vellezo.Rlcs.Common.UI;
using Vellezo.Rlcs.Interface.Localization;
using Vellezo.Rlcs.Utils;
using UnityEngine;

namespace Vellezo.Rlcs.Dialogue.Messages
{
    public class MoneyMessageTemplate : ScriptableObject
    {
        [SerializeField, Tooltip("Plural currency name. No need for localization")]
        private string currencyPlural = default;
        [SerializeField, Tooltip("Singular currency name. No need for localization")]
        private string currencySingular = default;

        [SerializeField, Tooltip("Localization key to use representing the message to use when gaining money")]
        private string gainedTemplate = default;
        [SerializeField, Tooltip("Localization key representing the message to use when losing money")]
        private string lostTemplate = default;
        [SerializeField, Tooltip("Localization key for the regular pay message")]
        private string regularPayTemplate = default;

        /// <summary>
        /// Placeholder strings that SetParam replaces inside the localized template.
        /// </summary>
        [SerializeField]
        private string quantityPlaceholder = default;
        [SerializeField]
        private string currencyPlaceholder = default;

        [SerializeField, Space(10), Tooltip("Decorates messages to make them more recognizable")]
        private NoticeEmbellisher noticeEmbellisher = default;

        public string GainedMoneyMessage(int qty, ILocalizer translator)
        {
            return MoneyMessage(gainedTemplate, qty, translator);
        }

        public string LostMoneyMessage(int qty, ILocalizer translator)
        {
            return MoneyMessage(lostTemplate, qty, translator);
        }

        public string RegularPayMessage(int qty, ILocalizer translator)
        {
            return MoneyMessage(regularPayTemplate, qty, translator);
        }

        private string MoneyMessage(string messageTemplateKey, int qty, ILocalizer translator)
        {
            string message = translator.LocalizeKey(messageTemplateKey);
            // The quantity is filled in before the currency name.
            message = message.SetParam(quantityPlaceholder, qty);

            // Only exactly 1 uses the singular. 0, 5 and negative quantities all use the plural
            // name.
            if(qty != 1)
            {
                message = message.SetParam(currencyPlaceholder, currencyPlural);
            }
            else
            {
                message = message.SetParam(currencyPlaceholder, currencySingular);
            }

            // The color comes from the NoticeEmbellisher asset and is applied after every
            // placeholder is replaced.
            return noticeEmbellisher.DecorateText(message);
        }

        #region Enforce Values
        private void OnValidate()
        {
        }
        #endregion
    }
}
