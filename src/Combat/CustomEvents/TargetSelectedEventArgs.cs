using System;
using Vellezo.Rlcs.Characters;

namespace Vellezo.Rlcs.Combat.CustomEvents {
    /// <summary>
    /// Event argument for the selection of a combat target
    /// </summary>
    public class TargetSelectedEventArgs : EventArgs {
        /// <summary>
        /// Fixed at construction and stored as given, which may be null.
        /// </summary>
        public TargetSelectedEventArgs(ICharacter target) {
            Target = target;
        }

        /// <summary>
        /// Selected target
        /// </summary>
        public ICharacter Target { get; private set; }
    }
}
