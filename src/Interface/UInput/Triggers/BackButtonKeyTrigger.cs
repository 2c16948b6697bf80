using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Vellezo.Rlcs.Interface.UInput.Triggers {
    /// <summary>
    /// Back button key trigger.
    /// </summary>
    public class BackButtonKeyTrigger : KeyTrigger {
        /// <summary>
        /// Back button.
        /// </summary>
        [SerializeField]
        private Button escButton;

        /// <summary>
        /// Clicks the return button when ESC is pressed.
        /// </summary>
        public override void Trigger() {
            escButton.onClick.Invoke();
        }

        /// <summary>
        /// Setup.
        /// </summary>
        protected override void Awake() {
            base.Awake();
            keyCode = KeyCode.Escape;
        }
    }
}
