/*
 * Collects the lines of a hang-around report and dispatches them as one alert. The constructor
 * localizes the base message key into the first line, the Add methods append one composed line per
 * opinion or mood change in call order, and PrintOutput sends the whole list. The list is never
 * cleared, so a second PrintOutput dispatches the same lines again along with anything added
 * since.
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
    public class HangAroundMessenger
    {
        private AlteredValueTemplate increaseMessageTpl;
        /// <summary>
        /// Starts with the localized base line and only grows. PrintOutput passes this same list to
        /// the dispatcher.
        /// </summary>
        private List<string> outputMessages;
        /// <summary>
        /// Cached at construction and used only for the base line. The Add methods read
        /// TranslationLocator.Translator again at call time.
        /// </summary>
        private ILocalizer translator;

        /////////////////////////////////////////////////////////////

        public HangAroundMessenger(string hangAroundMessageLocKey,
            AlteredValueTemplate increaseMessageTpl)
        {
            this.increaseMessageTpl = increaseMessageTpl;
            translator = TranslationLocator.Translator;

            outputMessages = new List<string>
            {
                translator.LocalizeKey(hangAroundMessageLocKey),
            };
        }

        /////////////////////////////////////////////////////////////

        /// <summary>
        /// Only the *absolute increase* to opinion goes in here.
        /// </summary>
        public void AddOpinionVariationMsg(Opinion op, int variation)
        {
            // The opinion is named by its localization key, which the template resolves with the
            // translator current at this call.
            var msg = increaseMessageTpl.ComposeOpinionMessage(
                op.NameLocalizationKey, variation, TranslationLocator.Translator);

            outputMessages.Add(msg);
        }

        /// <summary>
        /// Only the *absolute increase* to mood goes in here.
        /// </summary>
        public void AddMoodVariationMsg(int variation)
        {
            var msg = increaseMessageTpl.ComposeMoodMessage(
                variation, TranslationLocator.Translator);

            outputMessages.Add(msg);
        }

        /////////////////////////////////////////////////////////////

        /// <summary>
        /// Finally presents all output to the player via an Alert
        /// </summary>
        public void PrintOutput()
        {
            AlertDispatcher.Dispatch(outputMessages);
        }

        /////////////////////////////////////////////////////////////
    }
}
