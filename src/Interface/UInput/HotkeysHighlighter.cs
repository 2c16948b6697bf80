using Vellezo.Rlcs.Interface.UInput.Triggers;
using Vellezo.Rlcs.Utils;
using UnityEngine;

namespace Vellezo.Rlcs.Interface.UInput {
    /// <summary>
    /// Component to show hotkeys for buttons when on press and hold the Ctrl key.
    /// Destroyed on awake if the device uses touch.
    /// </summary>
    public class HotkeysHighlighter : MonoBehaviour {
        /// <summary>
        /// Prefab to display the hotkey on the button.
        /// </summary>
        [SerializeField]
        private HotkeyPanel highlightPanelPrefab;

        /// <summary>
        /// Global setup.
        /// </summary>
        private void Awake() {
            if (DeviceInteraction.UsingTouch()) {
                Destroy(this);
            }
        }

        /// <summary>
        /// Checks for key presses to highlight hotkeys.
        /// </summary>
        private void Update() {
            if (Input.GetKeyDown(KeyCode.LeftControl) || Input.GetKeyDown(KeyCode.RightControl)) {
                Highlight();
            } else if (Input.GetKeyUp(KeyCode.LeftControl) || Input.GetKeyUp(KeyCode.RightControl)) {
                TurnOffHighlight();
            }
        }

        /// <summary>
        /// Highlights all hotkeys for child buttons, if they have them.
        /// </summary>
        private void Highlight() {
            // GetComponentsInChildren skips inactive children by default, so hidden buttons get no
            // panel.
            foreach (HotkeyButtonKeyTrigger trigger in GetComponentsInChildren<HotkeyButtonKeyTrigger>()) {
                Instantiate(highlightPanelPrefab, trigger.transform).Show(trigger.HotkeySymbol);
            }
        }

        /// <summary>
        /// Turns off highlights for all children hotkeys.
        /// </summary>
        private void TurnOffHighlight() {
            foreach (HotkeyPanel panel in GetComponentsInChildren<HotkeyPanel>()) {
                panel.Remove();
            }
        }

        /// <summary>
        /// Action performed when the object gets disabled.
        /// </summary>
        private void OnDisable() {
            TurnOffHighlight();
        }

        /// <summary>
        /// Validates user fields on the editor.
        /// </summary>
        private void OnValidate() { }
    }
}
