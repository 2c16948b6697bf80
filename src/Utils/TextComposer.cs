/*
 * Builds multi-line text in a StringBuilder from localization keys. Each line's title comes from
 * the given localizer.
 */
using System;
using System.Text;
using Vellezo.Rlcs.Characters.Skills;
using Vellezo.Rlcs.Interface.Localization;

namespace Vellezo.Rlcs.Utils {
    public static class TextComposer {
        public static void AppendDetailLine(StringBuilder sb, string titleKey, string value, ILocalizer translator) {
            // This produces "Localized title: value" followed by a newline, for example "Damage:
            // 3-7".
            sb.AppendLine(string.Join(": ", new string[] {translator.LocalizeKey(titleKey), value}));
        }

        public static void AppendDetailLine(StringBuilder sb, string titleKey, int value, ILocalizer translator) {
            AppendDetailLine(sb, titleKey, value.ToString(), translator);
        }

        public static void AppendLine(StringBuilder sb, string titleKey, ILocalizer translator) {
            sb.AppendLine(translator.LocalizeKey(titleKey));
        }

        public static void PrependLine(StringBuilder sb, string titleKey, ILocalizer translator) {
            // Both inserts are at index 0, so the newline goes in first and the title second. This
            // leaves the title followed by a newline ahead of the existing text. Reversing the
            // order would put the newline before the title.
            sb.Insert(0, Environment.NewLine);
            sb.Insert(0, translator.LocalizeKey(titleKey));
        }
    }
}
