using System.Collections.Generic;

namespace Vellezo.Rlcs.Interface.UInput {
    /// <summary>
    /// History of input listeners to use. Implements a stack to determine the priorities.
    /// Returns a NullInputListener if errors occur
    /// </summary>
    public class InputListenerHistory {
        /// <summary>
        /// List of input listeners waiting for stack use.
        /// </summary>
        private List<IInputListener> listeners;

        /// <summary>
        /// Default input listener in case there are none in the list.
        /// </summary>
        private IInputListener defaultListener;

        /// <summary>
        /// Constructor that initializes the history with a default input listener.
        /// </summary>
        public InputListenerHistory() {
            listeners = new List<IInputListener>();
            // One shared null listener is returned whenever the history is empty, so Pop never
            // returns null.
            defaultListener = new NullInputListener();
        }

        /// <summary>
        /// Adds a new listener to the history.
        /// </summary>
        /// <param name="listener">Listener to add to the list.</param>
        public void Push(IInputListener listener) {
            // Duplicates are allowed. A listener pushed twice needs two pops or removals to leave
            // the history.
            listeners.Add(listener);
        }

        /// <summary>
        /// Extracts the latest input listener from the history.
        /// </summary>
        /// <returns>Latest input gathered binded to the history.</returns>
        public IInputListener Pop() {
            if (listeners.Count > 0) {
                // The last listener added is the top of the stack. It is removed from the history
                // as it is returned.
                return ReturnElementAt(listeners.Count - 1);
            }

            return defaultListener;
        }

        /// <summary>
        /// Removed an input listener from the list.
        /// </summary>
        /// <param name="listener">Listener to remove from the list</param>
        public void Remove(IInputListener listener) {
            // List.Remove drops only the first occurrence, which may sit below the top. Nothing
            // happens if the listener is absent.
            listeners.Remove(listener);
        }

        /// <summary>
        /// Returns the element a the specified index, and removes it from the list.
        /// </summary>
        /// <param name="index">Index of the element to retrieve.</param>
        /// <returns>Object at that index.</returns>
        private IInputListener ReturnElementAt(int index) {
            IInputListener listener = listeners[index];
            listeners.RemoveAt(index);
            return listener;
        }
    }
}
