using Vellezo.Rlcs.Interface.UInput.Triggers;
using UnityEngine;

namespace Vellezo.Rlcs.Interface.UInput {
    /// <summary>
    /// Null input listener. Does nothing.
    /// </summary>
    internal class NullInputListener : IInputListener {
        /// <summary>
        /// Begins to listen for inputs, but does nothing.
        /// </summary>
        public void ListenForInput() { }

        /// <summary>
        /// Registers a key to control.
        /// </summary>
        /// <param name="keyTrigger">Key trigger to affect.</param>
        /// <param name="keyCode">Key code that affects the trigger.</param>
        public void RegisterKey(IKeyTrigger keyTrigger, KeyCode keyCode) { }

        /// <summary>
        /// Stops listening for inputs. Nothing to stop here.
        /// </summary>
        public void StopListening() { }
    }
}
