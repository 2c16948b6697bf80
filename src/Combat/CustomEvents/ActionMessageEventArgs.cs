using System;

namespace Vellezo.Rlcs.Combat.CustomEvents {
    /// <summary>
    /// Event argument for messages relative to the action itself (in general, raised by the action itself)
    /// </summary>
    public class ActionMessageEventArgs : EventArgs {
        public ActionMessageEventArgs(string message) {
            Message = message;
        }

        /// <summary>
        /// Fixed at construction and passed through as given, including null.
        /// </summary>
        public string Message { get; private set; }
    }
}
