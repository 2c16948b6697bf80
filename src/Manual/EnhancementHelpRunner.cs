using System.Collections.Generic;
using System.Collections;
using UnityEngine;

using Vellezo.Rlcs.Manual.Highlighters;
using Vellezo.Rlcs.Interface.Localization;

namespace Vellezo.Rlcs.Manual
{
    public class EnhancementHelpRunner : HelpRunner
    {
        [Header("Highlighters")]
        [SerializeField][Tooltip("Highlights the current points")] HelpHighlighter pointsHighlighter = default;
        [SerializeField][Tooltip("Highlights enhancement selection tab")] HelpHighlighter typesHighlighter = default;
        [SerializeField][Tooltip("Highlights the finish button")] HelpHighlighter doneHighlighter = default;

        [Header("Help texts")]
        [SerializeField]string pointsMessage = default;
        [SerializeField] string typesMessage = default;
        [SerializeField] string doneMessage = default;

        public void Run()
        {
            gameObject.SetActive(true);
            StartCoroutine(RunHelp());
        }

        private IEnumerator RunHelp()
        {
            ILocalizer translator = TranslationLocator.Translator;

            yield return StartCoroutine(RunHelpSection(pointsHighlighter, new List<string> { pointsMessage }, translator));
            yield return StartCoroutine(RunHelpSection(typesHighlighter, new List<string> { typesMessage }, translator));
            yield return StartCoroutine(RunHelpSection(doneHighlighter, new List<string> { doneMessage }, translator));

            gameObject.SetActive(false);
        }

        private void OnValidate()
        {
#if UNITY_EDITOR
#endif
        }
    }
}
