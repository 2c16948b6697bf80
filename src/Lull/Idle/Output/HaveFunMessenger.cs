/*
 * Builds and dispatches the report for one HaveFun use. It only stores the key and templates at
 * construction and does all localization in PrintOutput. PrintOutput composes the lines in a fixed
 * order: base message, money spent, mood change and, when present, the virtue change.
 */
using Vellezo.Rlcs.Dialogue.Messages;
using Vellezo.Rlcs.Interface.Localization;
using Vellezo.Rlcs.Management.Alerts;
using System.Collections.Generic;
using UnityEngine;
using static UnityEngine.Debug;

namespace Vellezo.Rlcs.Lull.Idle.Output
{
    public class HaveFunMessenger
    {
        private string haveFunMessageLocKey;
        private AlteredValueTemplate variationMessageTpl;
        private MoneyMessageTemplate moneyMessageTpl;

        /////////////////////////////////////////////////////////////

        public HaveFunMessenger(string haveFunMessageLocKey, 
            AlteredValueTemplate variationMessageTpl, 
            MoneyMessageTemplate moneyMessageTpl)
        {
            this.haveFunMessageLocKey = haveFunMessageLocKey;
            this.variationMessageTpl = variationMessageTpl;
            this.moneyMessageTpl = moneyMessageTpl;
        }

        /////////////////////////////////////////////////////////////

        public void PrintOutput(int moneySpent, 
            int moodVariation, int virtueVariation)
        {
            // Read at print time, so every line uses the translator current when the report is
            // dispatched.
            var locator = TranslationLocator.Translator;

            var outputMessages = new List<string>
            {
                locator.LocalizeKey(haveFunMessageLocKey),
                moneyMessageTpl.LostMoneyMessage(moneySpent, locator),
                variationMessageTpl.ComposeMoodMessage(moodVariation, locator),
            };

            // HaveFun passes either 0 or a negative penalty, so the virtue line appears only once
            // its tolerance has been passed.
            if(virtueVariation != 0)
            {
                outputMessages.Add(variationMessageTpl.
                    ComposeVirtueMessage(virtueVariation, locator));
            }

            AlertDispatcher.Dispatch(outputMessages);
        }
    }
}
