/*
 * Shows a localized line with the loot money. The text for keyText is looked up, the amount is
 * wrapped in a rich-text color tag, and that tag replaces the placeholder in the text.
 */
using Vellezo.Rlcs.Interface.Localization;
using Vellezo.Rlcs.Utils;
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Rlcs.Combat.Looting.Display.UI
{
    [RequireComponent(typeof(Text))]
    public class AdditionalMoneyText : MonoBehaviour
    {
        [SerializeField]
        [Tooltip("Localization key of the text")]
        private string keyText;

        [SerializeField]
        private string moneyValuePlaceholder;
        [SerializeField]
        private Color moneyValueColor;

        private Text txt;

        public void SetMoney(int money)
        {
            SetText(money);
        }

        private void Awake()
        {
            // Set in Awake, so SetMoney must not be called before this component has woken.
            txt = GetComponent<Text>();
        }

        private void SetText(int money)
        {
            ILocalizer loc = TranslationLocator.Translator;
            var content = loc.LocalizeKey(keyText);
            var moneyValue = UIHelper.RichTextEncloseColorTag(money, moneyValueColor);
            txt.text = loc.SetParam(content, moneyValuePlaceholder, moneyValue);
        }

        private void OnValidate()
        {
        }
    }
}
