/*
 * Holds localization keys for foraging warnings and returns their translations through the
 * globally located translator.
 */
using Vellezo.Rlcs.Interface.Localization;
using UnityEngine;

namespace Vellezo.Rlcs.Foraging
{
    public class WarningSet : ScriptableObject
    {
        [SerializeField] private string invalidMovement;
        [SerializeField] private string ambush;

        public string GetInvalidMovementText()
        {
            return GetTranslation(invalidMovement);
        }

        public string GetAmbushText()
        {
            return GetTranslation(ambush);
        }

        private string GetTranslation(string localizationKey)
        {
            // The key is looked up again on every call; this class caches no translated text.
            return TranslationLocator.Translator.LocalizeKey(localizationKey);
        }

        private void OnValidate()
        {
            
        }
    }
}
