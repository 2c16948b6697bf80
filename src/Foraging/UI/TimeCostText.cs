/*
 * Fills the Text on the same object with a localized time-cost phrase, replacing a placeholder in
 * the translated string with the formatted cost.
 */
using Vellezo.Rlcs.Interface.Localization;
using Vellezo.Rlcs.Utils;
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Rlcs.Foraging.UI
{
    [RequireComponent(typeof(Text))]
    public class TimeCostText : MonoBehaviour
    {
        [SerializeField] private string localizationKey;
        [SerializeField] private string placeholder;

        private Text txtComponent;

        /// <summary>
        /// Relies on Awake having cached the Text; if this is called before the component wakes,
        /// txtComponent is unset.
        /// </summary>
        public void SetTimeCost(float cost)
        {
            ILocalizer translator = TranslationLocator.Translator;
            string text = translator.LocalizeKey(localizationKey);
            txtComponent.text = translator.SetParam(text, placeholder, ReadableValue.ReadableGenericVal(cost));
        }

        private void Awake()
        {
            txtComponent = GetComponent<Text>();
        }
    }
}
