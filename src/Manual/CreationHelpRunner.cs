using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using Vellezo.Rlcs.Interface.Localization;
using Vellezo.Rlcs.Manual.Highlighters;

namespace Vellezo.Rlcs.Manual
{
    public class CreationHelpRunner : HelpRunner
    {
        [Header("Highlighters")]
        [SerializeField][Tooltip("Highlights the roll related buttons")] HelpHighlighter rollHighlighter = default;
        [SerializeField][Tooltip("Highlights emphasis controls")] HelpHighlighter emphasisHighlighter = default;

        [Header("Help texts")]
        [SerializeField] string rollMessage = default;
        [SerializeField] string checksMessage = default;
        [SerializeField] string checksRandomnessMessage = default;
        [SerializeField] string permadeathMessage = default;
        [SerializeField] string legacyMessage = default;
        [SerializeField] string emphasisMessage = default;
        [SerializeField] string moreInfoMessage = default;

        public void Run()
        {
            gameObject.SetActive(true);
            StartCoroutine(RunHelp());
        }

        private IEnumerator RunHelp()
        {
            ILocalizer translator = TranslationLocator.Translator;

            yield return StartCoroutine(RunHelpSection(rollHighlighter, new List<string> { rollMessage, checksMessage, checksRandomnessMessage, permadeathMessage, legacyMessage }, translator));
            yield return StartCoroutine(RunHelpSection(emphasisHighlighter, new List<string> { emphasisMessage, moreInfoMessage }, translator));

            gameObject.SetActive(false);
        }

        private void OnValidate()
        {
#if UNITY_EDITOR
#endif
        }
    }
}
