/*
 * Helpers for UI text: writing an int into a Text, and wrapping text in a rich-text color tag.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Rlcs.Utils {
    public static class UIHelper {
        public static void SetText(this Text txt, int value) {
            txt.text = value.ToString();
        }

        public static string RichTextEncloseColorTag(this string enclosedText , Color color) {
            // Null or empty text is returned unchanged, so no empty color tags are produced.
            if (string.IsNullOrEmpty(enclosedText))
                return enclosedText;
            // ToHtmlStringRGB leaves out alpha, so pure red gives "<color=#FF0000>text</color>".
            return "<color=#" + ColorUtility.ToHtmlStringRGB(color) + ">" + enclosedText + "</color>";
        }

        public static string RichTextEncloseColorTag(int enclosedValue, Color color) {
            return RichTextEncloseColorTag(enclosedValue.ToString(), color);
        }
    }
}
