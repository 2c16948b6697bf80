/*
 * Holds a character's eight mutable attribute values, filled from an IAttributesInitializer at
 * construction and again by OverrideAttributes. Quickness and Awareness are reported net of
 * equipment penalties, read live from an IEqPenaltyApplier. Their Plain variants and the Improve
 * methods work on the stored base value. Setting Constitution raises ConstitutionChanged, and that
 * includes the assignment made inside Init.
 */
using Vellezo.Rlcs.Inventory.Penalties;
using System;

namespace Vellezo.Rlcs.Characters.Attributes
{
    public class AttributeSet : IAttributeSet
    {
        private int strength;
        private int endurance;
        private int constitution;
        private int quickness;
        private int coordination;
        private int charisma;
        private int awareness;
        private int intellect;
        /// <summary>
        /// Starts as a NullEqPenaltyApplier so the penalized getters have an applier to read before
        /// another one is injected through EqPenaltyApplier.
        /// </summary>
        private IEqPenaltyApplier eqPenaltyApplier;

        public event EventHandler ConstitutionChanged;

        public AttributeSet(IAttributesInitializer initializer)
        {
            // Init runs before the applier is assigned, which works because the Quickness and
            // Awareness setters only write the raw fields and never read the applier.
            Init(initializer);
            eqPenaltyApplier = new NullEqPenaltyApplier();
        }

        public int Strength { get => strength; set => strength = value; }

        public int Endurance { get => endurance; set => endurance = value; }

        public int Constitution { 
            get => constitution; 
            set 
            { 
                constitution = value; 
                // Fires on every assignment, even when the value is unchanged, and passes null as
                // the event arguments; during construction no handler can be subscribed yet.
                ConstitutionChanged?.Invoke(this, null);
            }
        }

        public int Quickness {
            // Example: a base of 10 with a QuicknessPenalty of 3 reads as 7. The result is not
            // clamped, so a large penalty makes it negative.
            get => quickness - eqPenaltyApplier.QuicknessPenalty; 
            private set => quickness = value; 
        }

        /// <summary>
        /// Unpenalized base value, which ImproveQuickness builds on so that equipment penalties
        /// never get baked into the stored number.
        /// </summary>
        public int QuicknessPlain
        {
            get => quickness;
        }

        public int Coordination { get => coordination; set => coordination = value; }

        public int Charisma { get => charisma; set => charisma = value; }

        public int Awareness {
            get => awareness - eqPenaltyApplier.AwarenessPenalty; 
            private set => awareness = value; 
        }

        public int AwarenessPlain
        {
            get => awareness;
        }

        public int Intellect { get => intellect; set => intellect = value; }
        /// <summary>
        /// The setter is public so an applier can be injected, but the getter is private, so
        /// outside code can swap the applier but not read it.
        /// </summary>
        public IEqPenaltyApplier EqPenaltyApplier { private get => eqPenaltyApplier; set => eqPenaltyApplier = value; }

        public void ImproveAwareness(int quantity)
        {
            // Adds to the stored base, not to the penalized value. Example: base 10, penalty 3,
            // improve by 2 gives base 12 and a reported Awareness of 9.
            awareness = AwarenessPlain + quantity;
        }

        public void ImproveQuickness(int quantity)
        {
            quickness = QuicknessPlain + quantity;
        }

        public void OverrideAttributes(IAttributesInitializer newAttributes)
        {
            // Reassigns all eight values, so ConstitutionChanged subscribers are notified on each
            // override; the current penalty applier is kept.
            Init(newAttributes);
        }

        private void Init(IAttributesInitializer initializer)
        {
            Strength = initializer.Strength;
            Endurance = initializer.Endurance;
            Constitution = initializer.Constitution;
            Quickness = initializer.Quickness;
            Coordination = initializer.Coordination;
            Charisma = initializer.Charisma;
            Awareness = initializer.Awareness;
            Intellect = initializer.Intellect;
        }
    }
}
