/*
 * Holds the damage protection and anti-armor resistance values of the pieces worn over one body
 * part, as two sequences kept as given for display.
 */
using System.Collections.Generic;

namespace Vellezo.Rlcs.Equipment.Armors.Cover
{
    /// <summary>
    /// Protection values of each armor piece worn over a body part.
    /// </summary>
    public class ProtectionDataPerBodyPart
    {
        /// <summary>
        /// CoveringArmor builds both sequences from the same piece list in the same order, so the
        /// nth entries of the two belong to the same piece.
        /// </summary>
        private IEnumerable<int> damageProtections;
        private IEnumerable<int> antiArmorResistances;

        public ProtectionDataPerBodyPart(IEnumerable<int> damageProtections, IEnumerable<int> antiArmorResistances)
        {
            this.damageProtections = damageProtections;
            this.antiArmorResistances = antiArmorResistances;
        }

        public IEnumerable<int> DamageProtections { get => damageProtections; }
        public IEnumerable<int> AntiArmorResistances { get => antiArmorResistances; }
    }
}
