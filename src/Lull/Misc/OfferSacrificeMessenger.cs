/*
 * Scene component that reports an offered sacrifice as one alert, or refuses it with a single
 * line. ProduceOutput localizes and orders the lines as the base message, the partial or full
 * boost message chosen by the disbelief flag, the mood change and the money lost. LimitMessage
 * dispatches only the localized limit line. The translator is read at call time.
 */
using Vellezo.Rlcs.Dialogue.Messages;
using Vellezo.Rlcs.Interface.Localization;
using Vellezo.Rlcs.Management.Alerts;
using System.Collections.Generic;
using UnityEngine;
using static UnityEngine.Debug;

namespace Vellezo.Rlcs.Lull.Misc
{
    public class OfferSacrificeMessenger : MonoBehaviour
    {
        [SerializeField]
        private string message;
        [SerializeField]
        private string fullBoostMessage;
        [SerializeField]
        private string partialBoostMessage;
        [SerializeField]
        [Tooltip("Message displayed when the limit of sacrifices per game parts " +
            "has already been reached.")]
        private string limitReachedMessage;

        [SerializeField]
        private AlteredValueTemplate alteredValueTpl;
        [SerializeField]
        private MoneyMessageTemplate moneyMessageTemplate;

        /////////////////////////////////////////////////////////////

        public void ProduceOutput(bool disbelief, int moodVariation, int cost)
        {
            var locator = TranslationLocator.Translator;

            // All four entries are always present. A disbelief value of true picks
            // partialBoostMessage and false picks fullBoostMessage, matching the smaller and
            // larger mood gains in OfferSacrifice.
            var outputMessages = new List<string>
            {
                locator.LocalizeKey(message),
                locator.LocalizeKey(disbelief ? partialBoostMessage: fullBoostMessage),
                alteredValueTpl.ComposeMoodMessage(moodVariation, locator),
                moneyMessageTemplate.LostMoneyMessage(cost, locator),
            };

            AlertDispatcher.Dispatch(outputMessages);
        }

        public void LimitMessage()
        {
            // Used when OfferSacrifice finds the limit already reached. No mood or money line
            // follows, since nothing was changed.
            AlertDispatcher.Dispatch(TranslationLocator.Translator.LocalizeKey(limitReachedMessage));
        }

        /////////////////////////////////////////////////////////////

        #region Debug

        private void OnValidate()
        {
        }

        #endregion
    }
}
