/*
 * Fills named placeholders in localized text. A placeholder is written as the name wrapped in "[{"
 * and "}]".
 */
using System;
using Vellezo.Rlcs.Characters.Skills;
using Vellezo.Rlcs.Interface.Localization;

namespace Vellezo.Rlcs.Utils {
    public static class LocalizationUtils {
        static readonly string openDelimiter = "[{";
        static readonly string closeDelimiter = "}]";
        
        public static string SetParam(this string text, string paramName, string value) {
            string paramPlaceholder = openDelimiter + paramName + closeDelimiter;
            // Replace substitutes every occurrence. For example, "Hit [{n}] times".SetParam("n",
            // 3) gives "Hit 3 times". Text without the placeholder is returned unchanged.
            return text.Replace(paramPlaceholder, value);
        }

        public static string SetParam(this string text, string paramName, int value) {
            return SetParam(text, paramName, value.ToString());
        }

    }
}
