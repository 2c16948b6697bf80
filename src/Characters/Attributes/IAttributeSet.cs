/*
 * Holds a character's eight attributes. Awareness and Quickness have no setter and grow only
 * through their Improve methods, while OverrideAttributes takes new values from an initializer.
 */
using Vellezo.Rlcs.Inventory.Penalties;
using System;

namespace Vellezo.Rlcs.Characters.Attributes {
    public interface IAttributeSet {
        event EventHandler ConstitutionChanged;

        // base values
        int Awareness { get; }
        int AwarenessPlain { get; }
        int Charisma { get; set; }
        int Constitution { get; set; }
        int Coordination { get; set; }
        int Endurance { get; set; }
        int Intellect { get; set; }
        int Quickness { get; }
        int QuicknessPlain { get; }
        int Strength { get; set; }

        /// <summary>
        /// Write-only: the applier can be set but not read back through this interface.
        /// </summary>
        IEqPenaltyApplier EqPenaltyApplier { set; }

        void ImproveAwareness(int quantity = 1);
        void ImproveQuickness(int quantity = 1);
        void OverrideAttributes(IAttributesInitializer newAttributes);
    }
}
