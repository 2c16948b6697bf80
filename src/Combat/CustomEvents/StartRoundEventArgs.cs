using System;

namespace Vellezo.Rlcs.Combat.CustomEvents {
    /// <summary>
    /// Event argument for round start events
    /// </summary>
    public class StartRoundEventArgs : EventArgs {
        /// <summary>
        /// Values are stored unchecked, so callers must pass a round number starting at 1.
        /// </summary>
        public StartRoundEventArgs(int round, bool roundEmpty) {
            Round = round;
            RoundEmpty = roundEmpty;
        }

        /// <summary>
        /// Round no, starting at 1
        /// </summary>
        public int Round { get; private set; }
        /// <summary>
        /// Is the round missing any actions?
        /// </summary>
        public bool RoundEmpty { get; private set; }
    }
}
