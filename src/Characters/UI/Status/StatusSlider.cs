using Vellezo.Rlcs.Interface.Localization;
using Vellezo.Rlcs.Utils;
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Rlcs.Characters.UI.Status
{
    public class StatusSlider : MonoBehaviour
    {
        [SerializeField]
        private Text txtName;
        [SerializeField, Autohook]
        private Slider slider;

        public void InitBoundaries(int minValue, int maxValue)
        {
            slider.minValue = minValue;
            slider.maxValue = maxValue;
        }

        public void SetName(string nameKey)
        {
            txtName.text = TranslationLocator.Translator.LocalizeKey(nameKey);
        }

        public void SetValue(int value)
        {
            slider.value = value;
        }

        #region Editor Only

        #if UNITY_EDITOR

        private void OnValidate()
        {
            Autohooker.Validate(this);
        }

        #endif

        #endregion
    }
}
