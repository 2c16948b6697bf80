/*
 * Keeps a separate snapshot of the eight attribute values, copied from an IAttributesInitializer
 * at construction or through OverrideValues. Unlike AttributeSet, it has only private setters,
 * raises no events and applies no equipment penalty. Its values therefore change only when the
 * whole snapshot is copied again.
 */
namespace Vellezo.Rlcs.Characters.Attributes
{
    public class InitialExercisableAttributes
    {
        private int strength;
        private int endurance;
        private int constitution;
        private int quickness;
        private int coordination;
        private int charisma;
        private int awareness;
        private int intellect;

        public InitialExercisableAttributes(IAttributesInitializer initializer)
        {
            SetValues(initializer);
        }

        public int Strength { get => strength; private set => strength = value; }
        public int Endurance { get => endurance; private set => endurance = value; }
        public int Constitution { get => constitution; private set => constitution = value; }
        public int Coordination { get => coordination; private set => coordination = value; }
        public int Quickness { get => quickness; private set => quickness = value; }
        public int Charisma { get => charisma; private set => charisma = value; }
        public int Awareness { get => awareness; private set => awareness = value; }
        public int Intellect { get => intellect; private set => intellect = value; }

        public void OverrideValues(IAttributesInitializer initializer)
        {
            SetValues(initializer);
        }

        /// <summary>
        /// Reads each initializer property once. When the initializer is a
        /// RandomAttributesSynthesizer, every read rolls again, so the snapshot keeps the values
        /// drawn during this call, and later reads of that initializer can differ from them.
        /// </summary>
        private void SetValues(IAttributesInitializer initializer)
        {
            Strength = initializer.Strength;
            Endurance = initializer.Endurance;
            Constitution = initializer.Constitution;
            Coordination = initializer.Coordination;
            Quickness = initializer.Quickness;
            Charisma = initializer.Charisma;
            Awareness = initializer.Awareness;
            Intellect = initializer.Intellect;
        }
    }
}
