using UnityEngine;

namespace Vellezo.Rlcs.Interface.UInput {
    /// <summary>
    /// Hotkey configuration.
    /// </summary>
    [CreateAssetMenu(fileName = "Hotkey", menuName = "Rlcs/Interface/Hotkey")]
    public class Hotkey : ScriptableObject {
        /// <summary>
        /// Associated keycode for this hotkey.
        /// </summary>
        [SerializeField]
        private KeyCode associatedKeyCode;

        /// <summary>
        /// Associated symbol for the key.
        /// </summary>
        [SerializeField]
        private string symbol;

        /// <summary>
        /// Associated keycode for this hotkey.
        /// </summary>
        public KeyCode AssociatedKeyCode {
            // Set only through the asset in the editor and read-only at runtime.
            get { return associatedKeyCode; }
        }

        /// <summary>
        /// Associated symbol for the key.
        /// </summary>
        public string Symbol {
            // Display text only. It has no effect on which key triggers the hotkey, so keep it
            // matching the keycode by hand.
            get { return symbol; }
        }

        /// <summary>
        /// Validates user fields on the editor.
        /// </summary>
        private void OnValidate() { }
    }
}
