using System;
using Vellezo.Rlcs.Combat.Actions.Commands;

namespace Vellezo.Rlcs.Combat.CustomEvents {
    /// <summary>
    /// Event argument for action command events
    /// </summary>
    public class CommandEventArgs : EventArgs {
        public CommandEventArgs(IActionCommand actionCommand) {
            ActionCommand = actionCommand;
        }

        /// <summary>
        /// Fixed at construction. The command is passed through as given.
        /// </summary>
        public IActionCommand ActionCommand { get; private set; }
    }
}
