using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Vellezo.Rlcs.Interface.UInput.Triggers {
    /// <summary>
    /// Confirm button key trigger.
    /// </summary>
    public class ConfirmButtonKeyTrigger : KeyTrigger {
        /// <summary>
        /// Confirm button.
        /// </summary>
        [SerializeField]
        private Button confirmButton;

        /// <summary>
        /// Clicks the confirm button because it was possed.
        /// </summary>
        public override void Trigger() {
            if (confirmButton.IsInteractable()) {
                confirmButton.onClick.Invoke();
            }
        }

        /// <summary>
        /// Setup.
        /// </summary>
        protected override void Awake() {
            base.Awake();
            keyCode = KeyCode.Return;
        }
    }
}
