/*
 * Puts a translated outcome text on screen and hides it again after showTime seconds, using a
 * coroutine that turns the text's object on and off.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using Vellezo.Rlcs.Interface.Localization;

namespace Vellezo.Rlcs.Dialogue
{
    /// <summary>
    /// Shows for a while the outcome of a check made during a conversation.
    /// </summary>
    public class OutcomeDisplayer : MonoBehaviour
    {
        [SerializeField]
        private Text txtOutcome;

        [SerializeField, Tooltip("Seconds the outcome stays on screen")]
        private float showTime;

        public void Show(string outcomeLocKey)
        {
            txtOutcome.text = TranslationLocator.Translator.LocalizeKey(outcomeLocKey);
            // Stopping any earlier display first makes a second Show restart the timer, so an
            // older coroutine cannot hide the new text early.
            StopAllCoroutines();
            StartCoroutine(ShowOutcome());
        }

        private IEnumerator ShowOutcome()
        {
            txtOutcome.gameObject.SetActive(true);
            yield return new WaitForSeconds(showTime);
            txtOutcome.gameObject.SetActive(false);
        }
    }
}
