using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Rlcs.Interface.UInput {
    /// <summary>
    /// Panel showing a keyboard's hotkey for a button.
    /// </summary>
    public class HotkeyPanel : MonoBehaviour {
        /// <summary>
        /// Text showing the hotkey.
        /// </summary>
        [SerializeField]
        [Tooltip("Text showing the hotkey")]
        private Text txtHotkeyDisplay;

        /// <summary>
        /// Shows this hotkey panel.
        /// </summary>
        /// <param name="keySymbol">String describing this hotkey.</param>
        public void Show(string keySymbol) {
            txtHotkeyDisplay.text += keySymbol;
            transform.rotation = Quaternion.identity;
        }

        /// <summary>
        /// Deletes this panel.
        /// </summary>
        public void Remove() {
            // Destroys the whole panel object, not just this component.
            Destroy(gameObject);
        }

        /// <summary>
        /// Validates user fields on the editor.
        /// </summary>
        private void OnValidate() { }
    }
}
