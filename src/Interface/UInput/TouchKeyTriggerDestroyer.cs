using Vellezo.Rlcs.Interface.UInput.Executors;
using Vellezo.Rlcs.Interface.UInput.Triggers;
using Vellezo.Rlcs.Utils;
using UnityEngine;

namespace Vellezo.Rlcs.Interface.UInput {
    /// <summary>
    /// Destroys key triggers on touch.
    /// </summary>
    public class TouchKeyTriggerDestroyer : MonoBehaviour {
        /// <summary>
        /// Key triggers to destroy if device includes touch support.
        /// </summary>
        [SerializeField]
        private KeyTrigger[] keyTriggers;

        /// <summary>
        /// Destroys the key triggers if the device has touch support.
        /// </summary>
        private void Awake() {
            if (DeviceInteraction.UsingTouch() && keyTriggers != null) {
                foreach (KeyTrigger trigger in keyTriggers) {
                    Destroy(trigger);
                }
            }
        }
    }
}
