using System.Collections.Generic;
using System.Collections;
using UnityEngine;

using Vellezo.Rlcs.Interface.Localization;
using Vellezo.Rlcs.Manual.Highlighters;

namespace Vellezo.Rlcs.Manual
{
    public class EquipmentHelpRunner : HelpRunner
    {
        [Header("Highlighters")]
        [SerializeField][Tooltip("Highlights the equipment section")] HelpHighlighter eqHighlighter = default;
        [SerializeField][Tooltip("Highlights the armor summary section")] HelpHighlighter armorDataHighlighter = default;
        [SerializeField][Tooltip("Highlights the attack summary section")] HelpHighlighter attackDataHighlighter = default;

        [Header("Help texts")]
        [SerializeField] string itemDetailsMessage = default;
        [SerializeField] string armorInitialMessage = default;
        [SerializeField] string armorCoverMessage = default;
        [SerializeField] string handinessDataMessage = default;
        [SerializeField] string meleeDamageDataMessage = default;
        [SerializeField] string partialHitDataMessage = default;
        [SerializeField] string throwDamageDataMessage = default;
        [SerializeField] string secondActionMessage = default;
        [SerializeField] string noActionMessage = default;

        public void Run()
        {
            gameObject.SetActive(true);
            StartCoroutine(RunHelp());
        }

        private IEnumerator RunHelp()
        {
            ILocalizer translator = TranslationLocator.Translator;

            yield return StartCoroutine(RunHelpSection(eqHighlighter, new List<string> { itemDetailsMessage }, translator));
            yield return StartCoroutine(RunHelpSection(armorDataHighlighter, new List<string> { armorInitialMessage, armorCoverMessage }, translator));
            yield return StartCoroutine(RunHelpSection(attackDataHighlighter, new List<string> { handinessDataMessage, meleeDamageDataMessage, partialHitDataMessage, throwDamageDataMessage, secondActionMessage, noActionMessage }, translator));

            gameObject.SetActive(false);
        }

        private void OnValidate()
        {
#if UNITY_EDITOR
#endif
        }
    }
}
