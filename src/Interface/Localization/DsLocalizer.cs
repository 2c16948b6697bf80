using Vellezo.Rlcs.Utils;
using PixelCrushers;
using PixelCrushers.DialogueSystem;
using UnityEngine;

namespace Vellezo.Rlcs.Interface.Localization {
    /// <summary>
    /// Dialogue System localizer that uses the "Text Table" asset of the Dialogue System Localization system.
    /// </summary>
    public class DsLocalizer : MonoBehaviour, ILocalizer {
        /// <summary>
        /// Holds the text associated to all keys, using the fields set for each row in the "Text Table".
        /// </summary>
        [SerializeField]
        private TextTable localizedText;

        /// <summary>
        /// Retrieves the language currently in use for localization.
        /// </summary>
        /// <returns>Current language code.</returns>
        public string GetCurrentLanguage() {
            // Read from the Dialogue System's global Localization setting, so a language set
            // anywhere through it is seen here.
            return PixelCrushers.DialogueSystem.Localization.Language;
        }

        /// <summary>
        /// Returns a the text associated to the given key.
        /// </summary>
        /// <param name="key">Key to localize.</param>
        /// <returns>Localized text, or the key if language fields were not found.</returns>
        public string LocalizeKey(string key) {
            // The language is looked up again on every call, so results follow a language change
            // without reloading.
            return localizedText.GetFieldTextForLanguage(key, GetCurrentLanguage());
        }

        /// <summary>
        /// Sets the current language to use for retrieving localization.
        /// </summary>
        /// <param name="langCode">Language code for localization.</param>
        public void SetLanguage(string langCode) {
            // Goes through DialogueManager so the global Localization language used by
            // GetCurrentLanguage changes too.
            DialogueManager.SetLanguage(langCode);
        }

        /// <summary>
        /// Replaces a format element in a string with a parameter.
        /// </summary>
        /// <param name="text">Text to replace params on.</param>
        /// <param name="paramName">Name of the param to replace.</param>
        /// <param name="value">Value to replace in.</param>
        /// <returns>Original string with the param replaced.</returns>
        public string SetParam(string text, string paramName, string value) {
            return LocalizationUtils.SetParam(text, paramName, value);
        }

        /// <summary>
        /// Sets an integer value to a param.
        /// </summary>
        /// <param name="text">Text to replace param in.</param>
        /// <param name="paramName">Param name to replace.</param>
        /// <param name="value">New value for the param.</param>
        /// <returns></returns>
        public string SetParam(string text, string paramName, int value) {
            return LocalizationUtils.SetParam(text, paramName, value);
        }

        /// <summary>
        /// Validates user fields on the editor. Will only validate if in the editor.
        /// </summary>
        private void OnValidate() { }
    }
}
