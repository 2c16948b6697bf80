using Vellezo.Rlcs.Interface.UInput.Triggers;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Vellezo.Rlcs.Interface.UInput {
    /// <summary>
    /// Input listener that passes all key presses to the key triggers.
    /// </summary>
    public class InputListener : MonoBehaviour, IInputListener {
        /// <summary>
        /// Dictionary with the registered KeyCodes and their associated triggers.
        /// </summary>
        private Dictionary<KeyCode, IKeyTrigger> registeredKeys;

        /// <summary>
        /// Determines if this input listener is listening on inputs.
        /// </summary>
        private bool listening;

        /// <summary>
        /// Determines if the listening stop is requested.
        /// </summary>
        private bool stopRequested;

        /// <summary>
        /// Global setup.
        /// </summary>
        private void Awake() {
            // Created in Awake, which runs before OnEnable, so RegisterKey works as soon as the
            // component exists, even before listening starts.
            registeredKeys = new Dictionary<KeyCode, IKeyTrigger>();
            listening = false;
            stopRequested = false;
        }

        /// <summary>
        /// Start looping through key presses.
        /// </summary>
        public void ListenForInput() {
            // Only the listener the tracker considers current may start, so a listener below
            // another one cannot take its input.
            if (!InputListenerTrackerLocator.Tracker.IsCurrent(this)) {
                Debug.LogError("This listener cannot be activated as it is not the current one");
                return;
            }
            // Clears an earlier stop request so the coroutine started next is allowed to turn
            // listening on.
            stopRequested = false;
            StartCoroutine(ListenStartingFromNextFrame());
        }

        /// <summary>
        /// Stops looping for key presses.
        /// </summary>
        public void StopListening() {
            // Setting stopRequested as well as listening stops a coroutine still waiting for the
            // next frame from turning listening back on.
            stopRequested = true;
            listening = false;
        }

        /// <summary>
        /// Registers a key to control.
        /// </summary>
        /// <param name="keyTrigger">Key trigger to affect.</param>
        /// <param name="keyCode">Key code that affects the trigger.</param>
        public void RegisterKey(IKeyTrigger keyTrigger, KeyCode keyCode) {
            if (registeredKeys.ContainsKey(keyCode)) {
                Debug.LogError("Trying to duplicate key in KeyLookup: " + keyCode);
            }

            registeredKeys.Add(keyCode, keyTrigger);
        }

        /// <summary>
        /// Unregisters a key that is not supposed to happen anymore.
        /// </summary>
        /// <param name="keyTrigger">Key trigger to remove.</param>
        /// <param name="keyCode">Key code to be removed.</param>
        public void UnregisterKey(IKeyTrigger keyTrigger, KeyCode keyCode) {
            registeredKeys.Remove(keyCode);
        }

        /// <summary>
        /// Registers the current input Listener.
        /// </summary>
        private void OnEnable() {
            // Registering on enable makes the tracker aware of this listener before ListenForInput
            // asks whether it is current.
            InputListenerTrackerLocator.Tracker.Activation(this);
        }

        /// <summary>
        /// Unregisters the current input listener.
        /// </summary>
        private void OnDisable() {
            InputListenerTrackerLocator.Tracker.Removal(this);
        }

        /// <summary>
        /// Checks if any key is pressed during the frame, and if so, lets the trigger know.
        /// </summary>
        private void Update() {
            bool anyKeyPressed = UnityEngine.Input.anyKeyDown;

            // All three must hold: a key went down this frame, the one-frame delay has passed, and
            // the tracker has not disabled listening globally.
            if (anyKeyPressed && listening && !InputListenerTrackerLocator.Tracker.IsListeningDisabled) {
                // At most one trigger fires per frame. Null is returned when the pressed key is
                // not registered, and the call is then skipped.
                LookupKey()?.Trigger();
            }
        }

        /// <summary>
        /// Start listening for keys after the activation is done, so no leftover keys are counted.
        /// </summary>
        /// <returns>IEnumerator so it can wait for the end of the frame.</returns>
        private IEnumerator ListenStartingFromNextFrame() {
            yield return null; // WaitForEndOfFrame causes the keys still pressed to get into account.

            // A StopListening call made during the one-frame wait wins over the pending start.
            if (!stopRequested) {
                listening = true;
            }
        }

        /// <summary>
        /// Finds a pressed key within the list of registered keys.
        /// </summary>
        /// <returns>Key trigger associated with the pressed KeyCode, or null if not found.</returns>
        private IKeyTrigger LookupKey() {
            // Dictionary order is not defined, so if several registered keys go down in the same
            // frame, which trigger fires is not fixed.
            foreach (KeyCode key in registeredKeys.Keys) {
                if (Input.GetKeyDown(key)) {
                    return registeredKeys[key];
                }
            }

            return null;
        }
    }
}
