/*
 * Wraps text in a bold tag around a color tag made from the configured emphasis color, for
 * rich-text labels.
 */
using Vellezo.Rlcs.Utils;
using UnityEngine;

namespace Vellezo.Rlcs.Common.Textual
{
    /// <summary>
    /// Emphasizes texts with bold rich text in a given color
    /// </summary>
    [CreateAssetMenu(fileName = "EmphasizedTextBuilder", menuName = "Rlcs/Common/EmphasizedTextBuilder")]
    public class EmphasizedTextBuilder : ScriptableObject
    {
        [SerializeField, Tooltip("Color of the emphasized texts")]
        private Color emphasisColor = default;

        public string EmphasizeText(string text)
        {
            // The bold tag encloses the colored text, so the result always starts with <b> and
            // ends with </b>.
            return "<b>" + text.RichTextEncloseColorTag(emphasisColor) + "</b>";
        }

        public string EmphasizeText(int value)
        {
            // Integers go through their ToString form, so 12 becomes "12" before it is emphasized.
            return EmphasizeText(value.ToString());
        }
    }
}
