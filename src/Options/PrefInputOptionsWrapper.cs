/*
 * Persists the "force keyboard" input choice as an int under one fixed PlayerPrefs key. Unlike the
 * combat flags, a missing key reads as false and nothing is written.
 */
using UnityEngine;

namespace Vellezo.Rlcs.Options {
    public static class PrefInputOptionsWrapper {
        private static readonly string FORCE_KEYBOARD_OPTION_NAME = "input.forcekeyboard";
        
        public static bool IsForceKeyboardEnabled() {
            if (!PlayerPrefs.HasKey(FORCE_KEYBOARD_OPTION_NAME))
                return false;
            return PlayerPrefs.GetInt(FORCE_KEYBOARD_OPTION_NAME) != 0;
        }
        
        public static void EnableForceKey() {
            PlayerPrefs.SetInt(FORCE_KEYBOARD_OPTION_NAME, 1);
        }
        
        public static void DisableForceKey() {
            PlayerPrefs.SetInt(FORCE_KEYBOARD_OPTION_NAME, 0);
        }
    }
}
