/*
 * Fills one list row from a decoration row. The icon and quantity are copied directly, the title
 * comes from the decoration's own localizing method, and the reason key goes through the shared
 * translator.
 */
using Vellezo.Rlcs.Characters.Decorations;
using Vellezo.Rlcs.Interface.Localization;
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Rlcs.Characters.UI
{
    /// <summary>
    /// A row of a decorations list: the decoration, why it is given, and how many.
    /// </summary>
    public class DecorationListItem : MonoBehaviour
    {
        [SerializeField]
        private Image imgDecoration;
        [SerializeField]
        private Text txtTitle;
        [SerializeField]
        private Text txtReason;
        [SerializeField]
        private Text txtQuantity;

        public void SetDecoration(DecorationRow row)
        {
            // The translator is read once per call, so each row uses whichever translator the
            // locator holds at that moment.
            ILocalizer translator = TranslationLocator.Translator;

            imgDecoration.sprite = row.Decoration.Icon;
            txtTitle.text = row.Decoration.GetLocalizedTitle(translator);
            txtReason.text = translator.LocalizeKey(row.Decoration.Reason);
            txtQuantity.text = row.Quantity.ToString();
        }

        private void OnValidate()
        {
        }
    }
}
