using UnityEngine;
using UnityEngine.EventSystems;

namespace Vellezo.Rlcs.Interface.UInput.Triggers {
    /// <summary>
    /// Key trigger. Deactivates on objects that aren't the current one.
    /// </summary>
    public abstract class KeyTrigger : MonoBehaviour, IKeyTrigger {
        /// <summary>
        /// To listen for input.
        /// </summary>
        [SerializeField]
        [Tooltip("The listener for this trigger")]
        protected InputListener listener;

        /// <summary>
        /// Key code for this trigger.
        /// </summary>
        protected KeyCode keyCode;

        /// <summary>
        /// Determines if the component has already started.
        /// </summary>
        private bool started;

        /// <summary>
        /// Action to perform when the key is triggered.
        /// </summary>
        public abstract void Trigger();

        /// <summary>
        /// Determines if the component has already started.
        /// </summary>
        protected bool Started => started;

        /// <summary>
        /// Starts the component.
        /// </summary>
        protected virtual void Awake() {
            started = false;
        }

        /// <summary>
        /// Enables the component.
        /// </summary>
        protected virtual void OnEnable() {
            if (started) {
                RegisterKey(keyCode);
            }
        }

        /// <summary>
        /// Disables the component.
        /// </summary>
        protected virtual void OnDisable() {
            if (started) {
                UnregisterKey(keyCode);
            }
        }

        /// <summary>
        /// Registers a key into the curent listener.
        /// </summary>
        /// <param name="key">Key to register.</param>
        protected void RegisterKey(KeyCode key) {
            listener.RegisterKey(this, keyCode);
        }

        /// <summary>
        /// Unregisters a key from the current listener.
        /// </summary>
        /// <param name="key">Key to unregister.</param>
        protected void UnregisterKey(KeyCode key) {
            listener.UnregisterKey(this, keyCode);
        }

        /// <summary>
        /// After-start setup.
        /// </summary>
        private void Start() {
            started = true;
            RegisterKey(keyCode);
        }
    }
}
