using System;
using Vellezo.Rlcs.Characters;

namespace Vellezo.Rlcs.Combat.CustomEvents {
    /// <summary>
    /// Event argument for fighter defeats
    /// </summary>
    public class FighterDefeatedEventArgs : EventArgs {
        /// <summary>
        /// Both values are fixed at construction. The character is stored as given, without a null
        /// check.
        /// </summary>
        public FighterDefeatedEventArgs(ICharacter defeated, bool isKilled) {
            Defeated = defeated;
            IsKilled = isKilled;
        }

        /// <summary>
        /// Defeated character
        /// </summary>
        public ICharacter Defeated { get; private set; }
        /// <summary>
        /// Did the defeat result in death?
        /// </summary>
        public bool IsKilled { get; private set; }
    }
}
