using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Vellezo.Rlcs.Interface.Localization.UI {
    /// <summary>
    /// Dropdown containing the list of languages the game currently supports.
    /// </summary>
    [RequireComponent(typeof(Dropdown))]
    public class LocalizationSelectionDropdown : MonoBehaviour {
        /// <summary>
        /// List of languages to choose from.
        /// </summary>
        [SerializeField]
        private System.Collections.Generic.List<Language> languages;

        /// <summary>
        /// Dropdown containing selectable languages in the game.
        /// </summary>
        private Dropdown cmbLanguages;

        /// <summary>
        /// Setup of the game.
        /// </summary>
        private void Awake() {
            // The language names are appended to whatever options the Dropdown already has. An
            // option list of the index-0 reset in SetLanguage relies on that order.
            cmbLanguages = GetComponent<Dropdown>();
            cmbLanguages.AddOptions(languages.Select(l => l.Name).ToList());
        }

        /// <summary>
        /// Setup after everyone has awoken at the start of the game.
        /// </summary>
        private void Start() {
            string currentLangCode = TranslationLocator.Translator.GetCurrentLanguage();
            Language currentLang = languages.FirstOrDefault(l => l.Code == currentLangCode);

            // A current language missing from the list falls back to option 0.
            if (currentLang == null) {
                cmbLanguages.value = 0;
            } else {
                // The value is set before the listener is added, so showing the current language
                // does not call SetLanguage back.
                cmbLanguages.value = cmbLanguages.options.FindIndex(option => option.text == currentLang.Name);
            }

            // Added only after the first value is set, so only user changes reach SetLanguage.
            cmbLanguages.onValueChanged.AddListener(SetLanguage);
        }

        /// <summary>
        /// Sets the value based on an index for the language list.
        /// </summary>
        /// <param name="value">New value for the index in options.</param>
        private void SetLanguage(int value) {
            string langName = cmbLanguages.options[value].text;
            // Maps back by display name, so two languages with the same name resolve to the first
            // one.
            Language lang = languages.FirstOrDefault(l => l.Name == langName);

            if (lang == null) {
                Debug.LogWarning($"Language \"{langName}\" was selected, but is not recognized");

                // Setting value fires onValueChanged again with 0. The guard stops it looping when
                // option 0 itself is unrecognised.
                if (value != 0) {
                    cmbLanguages.value = 0;
                }
            } else {
                TranslationLocator.Translator.SetLanguage(lang.Code);
            }
        }

        /// <summary>
        /// Validates user fields on the editor.
        /// </summary>
        private void OnValidate() { }
    }
}
