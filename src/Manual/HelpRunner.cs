/*
 * Runs guided help steps. Each section localizes message keys, plays a highlighter, dispatches
 * every message as an alert, then waits until TickMessage has been called once per message before
 * turning the highlighter off. Subclasses chain sections by yielding on the protected coroutines,
 * and because all sections share one counter they must run one after another.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.Events;

using Vellezo.Rlcs.Interface.Localization;
using Vellezo.Rlcs.Management.Alerts;
using Vellezo.Rlcs.Manual.Highlighters;

namespace Vellezo.Rlcs.Manual
{
    public abstract class HelpRunner : MonoBehaviour
    {
        /// <summary>
        /// Alerts of the current section still awaiting their TickMessage callback.
        /// </summary>
        int messagesToWaitUntilNextStep = default;

        protected IEnumerator RunHelpSection(HelpHighlighter highlighter, ICollection<string> messageLocKeys, ILocalizer translator)
        {
            ICollection<string> localizedMessages = new List<string>();

            foreach(string loc in messageLocKeys)
            {
                localizedMessages.Add(translator.LocalizeKey(loc));
            }

            yield return StartCoroutine(RunHelpSection(highlighter, localizedMessages));
        }

        /// <summary>
        /// Each inner collection becomes one alert whose localized lines are joined by newlines, so
        /// two sets of three keys produce two alerts.
        /// </summary>
        protected IEnumerator RunMergedHelpSection(HelpHighlighter highlighter, IEnumerable<ICollection<string>> messageLocKeys, ILocalizer translator)
        {
            ICollection<string> localizedMessages = new List<string>();

            foreach(ICollection<string> messageSet in messageLocKeys)
            {
                StringBuilder sb = new StringBuilder();
                foreach(string loc in messageSet)
                {
                    sb.AppendLine(translator.LocalizeKey(loc));
                }
                localizedMessages.Add(sb.ToString());
            }

            yield return StartCoroutine(RunHelpSection(highlighter, localizedMessages));
        }

        private IEnumerator RunHelpSection(HelpHighlighter highlighter, ICollection<string> localizedMessages)
        {
            // An inactive highlighter skips the whole section, so none of its messages are shown.
            if(!highlighter.gameObject.activeInHierarchy)
            {
                yield break;
            }

            // Set before dispatching so every callback decrements the right total; with zero
            // messages the wait below passes at once.
            messagesToWaitUntilNextStep = localizedMessages.Count;

            yield return StartCoroutine(highlighter.Highlight());
            foreach(string alert in localizedMessages)
            {
                AlertDispatcher.Dispatch(alert, TickMessage, 0f);
            }

            yield return new WaitUntil(() => messagesToWaitUntilNextStep == 0);
            yield return StartCoroutine(highlighter.TurnOff());
        }

        private void TickMessage()
        {
            --messagesToWaitUntilNextStep;
        }
    }
}
