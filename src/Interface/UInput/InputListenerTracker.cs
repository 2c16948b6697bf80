using Vellezo.Rlcs.Management.LevelLoading;

namespace Vellezo.Rlcs.Interface.UInput {
    /// <summary>
    /// Central location to keep track of active input listeners.
    /// </summary>
    public class InputListenerTracker : IInputListenerTracker {
        /// <summary>
        /// Input listener history.
        /// </summary>
        private InputListenerHistory history;

        /// <summary>
        /// Current input listener.
        /// </summary>
        private IInputListener currentListener;

        /// <summary>
        /// Checks if input is currently disabled by an external flag.
        /// </summary>
        private InputDisablingFlaggerOnLoad inputDisablingFlaggerOnLoad;

        /// <summary>
        /// Determines if the listening for input is currently disabled,
        /// due to a flag active.
        /// </summary>
        public bool IsListeningDisabled => inputDisablingFlaggerOnLoad.IsInputDisabled;

        /// <summary>
        /// Current input listener.
        /// </summary>
        private IInputListener CurrentListener {
            get {
                return currentListener;
            }
            set {
                currentListener.StopListening();
                currentListener = value;
                currentListener.ListenForInput();
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="inputDisablingFlaggerOnLoad">Flag to check if input is currently disabled.</param>
        public InputListenerTracker(InputDisablingFlaggerOnLoad inputDisablingFlaggerOnLoad) {
            this.inputDisablingFlaggerOnLoad = inputDisablingFlaggerOnLoad;
            history = new InputListenerHistory();
            currentListener = history.Pop();
            currentListener.ListenForInput();
        }

        /// <summary>
        /// Activates an input listener, if it isn't the current one.
        /// </summary>
        /// <param name="listener">Input listener to activate</param>
        public void Activation(IInputListener listener) {
            if (IsCurrent(listener)) {
                return;
            }

            // The outgoing listener is saved so Removal can bring it back.
            history.Push(CurrentListener);
            CurrentListener = listener;
            // Taken out of the history so the now-current listener is not stored there too.
            history.Remove(CurrentListener);
        }

        /// <summary>
        /// Removes an input listener.
        /// </summary>
        /// <param name="listener">Input listener to remuve.</param>
        public void Removal(IInputListener listener) {
            // Removing the current listener brings back the most recent one pushed. Any other
            // listener is just dropped from the history.
            if (IsCurrent(listener)) {
                CurrentListener = history.Pop();
                CurrentListener.ListenForInput();
            } else {
                history.Remove(listener);
            }
        }

        /// <summary>
        /// Checks if an input listener is the current one.
        /// </summary>
        /// <param name="listener">Input listener to check.</param>
        /// <returns>True if it is the current one, false otherwise.</returns>
        public bool IsCurrent(IInputListener listener) {
            // Reference comparison.
            return CurrentListener == listener;
        }
    }
}
