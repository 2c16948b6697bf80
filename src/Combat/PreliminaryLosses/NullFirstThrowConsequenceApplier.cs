namespace Vellezo.Rlcs.Combat.PreliminaryLosses {
    using System.Collections.Generic;
    using Vellezo.Rlcs.Characters;

    /// <summary>
    /// The applier used for non-phalanx combat, where the first throw has no later consequence.
    /// </summary>
    public class NullFirstThrowConsequenceApplier : IFirstThrowConsequenceApplier {
        public void ApplyConsequences(ICollection<ICharacter> enemies) {
            // Nothing to do by design
        }

        public void RegisterFirstThrowEffect(IPlayer player) {
            // Nothing to do by design
        }
    }
}
