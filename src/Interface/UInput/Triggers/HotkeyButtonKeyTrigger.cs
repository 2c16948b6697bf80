using Vellezo.Rlcs.Interface.UInput.Executors;
using Vellezo.Rlcs.Utils;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Vellezo.Rlcs.Interface.UInput.Triggers {
    /// <summary>
    /// Hotkey button key trigger. Destroyed on touch.
    /// </summary>
    public class HotkeyButtonKeyTrigger : KeyTrigger {
        /// <summary>
        /// Associated hotkey for the button.
        /// </summary>
        [SerializeField]
        private Hotkey hotkey;

        /// <summary>
        /// Button to trigger.
        /// </summary>
        [SerializeField]
        private Button button;

        /// <summary>
        /// String describing the hotkey attached to this button.
        /// </summary>
        public string HotkeySymbol => hotkey.Symbol;

        /// <summary>
        /// Initializes this component before any Start method is called.
        /// </summary>
        /// <param name="listener">Associated listener to this component.</param>
        /// <param name="hotkey">Associated hotkey to this component.</param>
        /// <param name="button">Associated button to this component.</param>
        public void InitBeforeStart(InputListener listener, Hotkey hotkey, Button button) {
            if (Started) {
                return;
            }

            this.listener = listener;
            this.hotkey = hotkey;
            this.button = button;
        }

        /// <summary>
        /// Triggers the button.
        /// </summary>
        public override void Trigger() {
            // A non-interactable button ignores its hotkey.
            if (button.IsInteractable()) {
                button.onClick.Invoke();
            }
        }

        /// <summary>
        /// Setup.
        /// </summary>
        protected override void Awake() {
            base.Awake();

            // Destroy is deferred until the end of the frame, so the rest of Awake still runs.
            if (DeviceInteraction.UsingTouch()) {
                Destroy(this);
            }

            keyCode = hotkey.AssociatedKeyCode;
        }
    }
}
