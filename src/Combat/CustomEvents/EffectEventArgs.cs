using System;
using Vellezo.Rlcs.Combat.Fighters.Effects;

namespace Vellezo.Rlcs.Combat.CustomEvents {
    /// <summary>
    /// Event argument for effect related events
    /// </summary>
    public class EffectEventArgs : EventArgs {
        public EffectEventArgs(EffectType effectType) {
            EffectType = effectType;
        }

        /// <summary>
        /// Fixed at construction. No check is made on the value.
        /// </summary>
        public EffectType EffectType { get; private set; }
    }
}
