/*
 * Turns a serialized list of localization keys into alerts. Each call fetches the translator once,
 * then either dispatches every translated message separately in array order or dispatches the
 * whole translated list in a single call.
 */
using Vellezo.Rlcs.Interface.Localization;
using Vellezo.Rlcs.Management.Alerts;
using System.Collections.Generic;
using UnityEngine;

namespace Vellezo.Rlcs.Common
{
    public class AlertSet : MonoBehaviour
    {
        [SerializeField]
        private string[] alertMessages = default;

        public void DisplayMessages()
        {
            ILocalizer translator = TranslationLocator.Translator;

            foreach (var message in alertMessages)
            {
                AlertDispatcher.Dispatch(translator.LocalizeKey(message));
            }
        }

        /// <summary>
        /// Builds the full translated list before one Dispatch call. With no keys it still
        /// dispatches an empty list, while DisplayMessages then dispatches nothing.
        /// </summary>
        public void DisplayAllAtOnce()
        {
            List<string> messages = new List<string>();
            ILocalizer translator = TranslationLocator.Translator;

            foreach (var message in alertMessages)
            {
                messages.Add(translator.LocalizeKey(message));
            }
            AlertDispatcher.Dispatch(messages);
        }
    }
}
