using System;

namespace Vellezo.Rlcs.Combat.CustomEvents {
    /// <summary>
    /// Event argument for animation lifecycle events raised by an animating fighter depiction
    /// </summary>
    public class CombatDepictionEventArgs : EventArgs {
        /// <summary>
        /// FighterPicture uses this flag to choose between the attack and defense highlighters.
        /// </summary>
        public CombatDepictionEventArgs(bool isActiveAction) {
            IsActiveAction = isActiveAction;
        }

        /// <summary>
        /// Is the fighter attacking? Else it is defending.
        /// </summary>
        public bool IsActiveAction { get; private set; }
    }
}
