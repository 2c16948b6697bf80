using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using Vellezo.Rlcs.Interface.Localization;
using Vellezo.Rlcs.Manual.Highlighters;

namespace Vellezo.Rlcs.Manual
{
    class ForagingHelpRunner : HelpRunner
    {
        [Header("Highlighters")]
        [SerializeField][Tooltip("Highlights the supplies bar")] HelpHighlighter suppliesBarHighlighter = default;
        [SerializeField][Tooltip("Highlights the timer bar")] HelpHighlighter timerHighlighter = default;
        [SerializeField][Tooltip("Highlights the tile info sheet")] HelpHighlighter tileSheetHighlighter = default;

        [Header("Help texts")]
        [SerializeField] string suppliesBarMessage = default;
        [SerializeField] string timerMessage = default;
        [SerializeField] string tileInfoMessage = default;
        [SerializeField] string tileSuppliesMessage = default;
        [SerializeField] string settlementsMessage = default;
        [SerializeField] string superiorInfluenceMessage = default;
        [SerializeField] string dragMessage = default;

        public void Run()
        {
            gameObject.SetActive(true);
            StartCoroutine(RunHelp());
        }

        private IEnumerator RunHelp()
        {
            ILocalizer translator = TranslationLocator.Translator;

            yield return StartCoroutine(RunHelpSection(suppliesBarHighlighter, new List<string> { suppliesBarMessage }, translator));
            yield return StartCoroutine(RunHelpSection(timerHighlighter, new List<string> { timerMessage }, translator));
            yield return StartCoroutine(RunHelpSection(tileSheetHighlighter, new List<string> { tileInfoMessage, tileSuppliesMessage, settlementsMessage, superiorInfluenceMessage, dragMessage }, translator));

            gameObject.SetActive(false);
        }

        private void OnValidate()
        {
#if UNITY_EDITOR
#endif
        }
    }
}
