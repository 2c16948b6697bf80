/*
 * Builds attribute values from a default IAttributeSet and an IAttributesVariety. For each
 * attribute, if the variety supplies a value generator it rolls a fresh value; otherwise the
 * default is used. Nothing is cached, so every property read can return a different number.
 */
using Vellezo.Rlcs.Characters.Generators.Varieties;

namespace Vellezo.Rlcs.Characters.Attributes
{
    public class RandomAttributesSynthesizer : IAttributesInitializer
    {
        private IAttributeSet defaultData;
        private IAttributesVariety randomAlteration;

        public RandomAttributesSynthesizer(IAttributeSet defaultData, IAttributesVariety randomAlteration)
        {
            this.defaultData = defaultData;
            this.randomAlteration = randomAlteration;
        }

        public int Strength => GetAttributeFinalValue(defaultData.Strength, randomAlteration.Strength);

        public int Endurance => GetAttributeFinalValue(defaultData.Endurance, randomAlteration.Endurance);

        public int Constitution => GetAttributeFinalValue(defaultData.Constitution, randomAlteration.Constitution);

        /// <summary>
        /// If defaultData is an AttributeSet, the Quickness and Awareness read here are its
        /// penalized values, not its plain ones.
        /// </summary>
        public int Quickness => GetAttributeFinalValue(defaultData.Quickness, randomAlteration.Quickness);

        public int Coordination => GetAttributeFinalValue(defaultData.Coordination, randomAlteration.Coordination);

        public int Charisma => GetAttributeFinalValue(defaultData.Charisma, randomAlteration.Charisma);

        public int Awareness => GetAttributeFinalValue(defaultData.Awareness, randomAlteration.Awareness);

        public int Intellect => GetAttributeFinalValue(defaultData.Intellect, randomAlteration.Intellect);

        /// <summary>
        /// When a variety exists, the default is ignored entirely rather than added to: default 10
        /// with a variety present returns only what RollValue produces.
        /// </summary>
        private int GetAttributeFinalValue(int initialVal, ICharacterValueVariety variety)
        {
            if(variety != null)
            {
                return variety.RollValue();
            }
            return initialVal;
        }
    }
}
