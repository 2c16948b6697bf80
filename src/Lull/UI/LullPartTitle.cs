/*
 * Shows the lull phase title as a localized fixed prefix followed by a part number. After Start it
 * fades the title in, holds it for displayduration seconds and fades it out, once. The IFader on
 * the same GameObject does the fades, and disabling the object stops the sequence and hides the
 * title at once.
 */
using Vellezo.Rlcs.Common.UI;
using Vellezo.Rlcs.Interface.Localization;

using System.Collections;

using UnityEngine;
using UnityEngine.UI;
namespace Vellezo.Rlcs.Lull.UI
{
    [RequireComponent(typeof(IFader))]
    public class LullPartTitle : MonoBehaviour
    {
        [SerializeField] private float displayduration;

        [Header("Text content")]
        [SerializeField, Tooltip("Fixed title part")] private string fixedPrefix;
        [SerializeField] private Text txtLullTitle;

        IFader fader;
        private string variableSuffix;

        public void InitPartNumber(string partNumber)
        {
            variableSuffix = partNumber;
            RefreshTitleContent();
        }

        private void Awake()
        {
            fader = GetComponent<IFader>();
        }


        private void Start()
        {
            StartCoroutine(DisplayTitle());
        }

        private void OnDisable()
        {
            StopAllCoroutines();
            fader.InstantHide();
        }


        /// <summary>
        /// With a prefix key localized to "Part" and the suffix "3", the text becomes "Part 3"; if
        /// no suffix is set, a trailing space remains.
        /// </summary>
        private void RefreshTitleContent()
        {
            string localizedTitle = TranslationLocator.Translator.LocalizeKey(fixedPrefix);
            txtLullTitle.text = $"{localizedTitle} {variableSuffix}";
        }
        private IEnumerator DisplayTitle()
        {
            yield return StartCoroutine(fader.Fade(1));
            yield return new WaitForSeconds(displayduration);
            yield return StartCoroutine(fader.Fade(0));
        }

        private void OnValidate()
        {

        }
    }
}
