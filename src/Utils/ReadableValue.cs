/*
 * Formats numbers for display with the invariant culture, so the decimal separator is always a
 * dot.
 */
using System.Globalization;

namespace Vellezo.Rlcs.Utils {
    public static class ReadableValue {
        /// <summary>
        /// The value is treated as a fraction and shown as a whole number, so 0.25 gives "25", or
        /// "+25" with prependPlus. Zero and negative values never get a plus sign, and negatives
        /// keep their own minus sign.
        /// </summary>
        public static string ReadableStance(float value, bool prependPlus = false) {
            string val =  ReadableUnitTo100(value);
            if (prependPlus && value > 0)
                val = "+" + val;
            
            return val;
        }

        public static string ReadableUnitTo100(float value) {
            return (value * 100).ToString("F0", CultureInfo.InvariantCulture);
        }
        
        public static string ReadableGenericVal(float value) {
            return value.ToString("F1", CultureInfo.InvariantCulture);
        }

        public static string ReadableGenericValInteger(float value) {
            return value.ToString("F0", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Takes a fraction: 0.1234 gives "12.3%". Tiny positive values show "&lt;0.1%" and values
        /// just below 1 show "&gt;99.9%", so they are not rounded to 0% or 100%.
        /// </summary>
        public static string ReadablePercentage(float value) {
            if (value < 0.0005f && value > 0)
                return "<0.1%";

            if (value > 0.9995f && value < 1f)
                return ">99.9%";

            return value.ToString("0.#%", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Takes a value already in percent. The escaped % is a literal, so nothing is multiplied:
        /// 12.34 gives "12.3%".
        /// </summary>
        public static string ReadableAddPercentageSymbol(float value) {
            if (value < 0.05f && value > 0f)
                return "<0.1%";

            if (value > 99.5f && value < 100f)
                return ">99.9%";

            return value.ToString(@"0.#\%", CultureInfo.InvariantCulture);
        }

        public static string DamageInterval(int min, int max) {
            return ValuesInterval(min.ToString(), max.ToString());
        }

        /// <summary>
        /// Joins the two bounds with a hyphen, so DamageInterval(3, 7) gives "3-7".
        /// </summary>
        public static string ValuesInterval(string min, string max) {
            return string.Join("-", new[] {min, max});
        }
    }
}
