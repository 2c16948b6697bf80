/*
 * Accumulates the report lines for one idle game and dispatches them as one alert. The constructor
 * localizes the base line, and the Add methods append mood, opinion and money lines in whatever
 * order they are called; PlayIdleGame calls them as money, opinion, mood. Money lines use the
 * translator cached at construction, while mood and opinion lines read the locator again at call
 * time.
 */
using Vellezo.Rlcs.Characters.Relationships;
using Vellezo.Rlcs.Dialogue.Messages;
using Vellezo.Rlcs.Interface.Localization;
using Vellezo.Rlcs.Management.Alerts;
using System.Collections.Generic;
using UnityEngine;
using static UnityEngine.Debug;

namespace Vellezo.Rlcs.Lull.Idle.Output
{
    public class PlayMessenger
    {
        private AlteredValueTemplate variationMessageTpl;
        private MoneyMessageTemplate moneyMessageTpl;
        private List<string> outputMessages;
        private ILocalizer translator;

        /////////////////////////////////////////////////////////////

        public PlayMessenger(string playMessageLocKey,
            AlteredValueTemplate variationMessageTpl,
            MoneyMessageTemplate moneyMessageTpl)
        {
            this.variationMessageTpl = variationMessageTpl;
            this.moneyMessageTpl = moneyMessageTpl;
            translator = TranslationLocator.Translator;

            outputMessages = new List<string>
            {
                translator.LocalizeKey(playMessageLocKey),
            };
        }

        /////////////////////////////////////////////////////////////

        public void AddMoodVariationMsg(int variation)
        {
            var msg = variationMessageTpl.ComposeMoodMessage(
                variation, TranslationLocator.Translator);

            outputMessages.Add(msg);
        }

        public void AddOpinionVariationMsg(Opinion op, int variation)
        {
            var msg = variationMessageTpl.ComposeOpinionMessage(
                op.NameLocalizationKey, variation, TranslationLocator.Translator);

            outputMessages.Add(msg);
        }

        public void AddMoneyVariationMsg(int moneyVar)
        {
            // The sign picks the template: -7 is reported as a loss of Mathf.Abs(-7) = 7, +7 as a
            // gain of 7, and 0 adds no line at all.
            if (moneyVar < 0)
            {
                outputMessages.Add(moneyMessageTpl.LostMoneyMessage(
                    Mathf.Abs(moneyVar), translator));
            }
            else if (moneyVar > 0)
            {
                outputMessages.Add(moneyMessageTpl.GainedMoneyMessage(moneyVar, translator));
            }
        }

        /////////////////////////////////////////////////////////////

        public void PrintOutput()
        {
            // Sends the accumulated list. The list is never cleared, so printing twice repeats the
            // earlier lines.
            AlertDispatcher.Dispatch(outputMessages);
        }
    }
}
