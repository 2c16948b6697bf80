/*
 * Wraps texts in rich text colour tags, with one inspector colour each for section headers,
 * highlighted values and indicator headers. The action header set and the tooltip data call it
 * when they build tooltip text.
 */
using Vellezo.Rlcs.Utils;
using UnityEngine;

namespace Vellezo.Rlcs.Manual.Tooltips.CombatActions
{
    /// <summary>
    /// Colours the parts of the combat tooltips and of the combat manual with rich text tags.
    /// </summary>
    [CreateAssetMenu(fileName = "CombatTooltipColorant", menuName = "Rlcs/Combat/Tooltips/Colorant")]
    public class CombatTooltipColorant : ScriptableObject
    {
        [SerializeField]
        [Tooltip("Colour of the section headers")]
        private Color headerColor = Color.white;

        [SerializeField]
        [Tooltip("Colour of the highlighted texts, such as values")]
        private Color highlightColor = Color.white;

        [SerializeField]
        [Tooltip("Colour of the indicator headers")]
        private Color indicatorHeaderColor = Color.white;

        public string Header(string text)
        {
            // The tag is built by the RichTextEncloseColorTag extension from this colour's value.
            return text.RichTextEncloseColorTag(headerColor);
        }

        public string HighlightText(string text)
        {
            return text.RichTextEncloseColorTag(highlightColor);
        }

        public string IndicatorHeader(string text)
        {
            return text.RichTextEncloseColorTag(indicatorHeaderColor);
        }

        private void OnValidate()
        {
        }
    }
}
