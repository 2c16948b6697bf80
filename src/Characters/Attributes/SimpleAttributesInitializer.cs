/*
 * Serializable holder of a character's eight starting attributes, served through
 * IAttributesInitializer. Values come from the inspector through the serialized fields or from the
 * constructor. The constructor writes them through private setters into those same fields, and
 * after that other code can only read them.
 */
using UnityEngine;

namespace Vellezo.Rlcs.Characters.Attributes
{
    [System.Serializable]
    public class SimpleAttributesInitializer : IAttributesInitializer
    {
        [SerializeField] private int strength;

        [SerializeField] private int endurance;

        [SerializeField] private int constitution;

        [SerializeField] private int quickness;

        [SerializeField] private int coordination;

        [SerializeField] private int charisma;

        [SerializeField] private int awareness;

        [SerializeField] private int intellect;

        /// <summary>
        /// The constructor assigns through the properties, whose private setters write the
        /// serialized fields. As a result, constructed and inspector-made instances read their
        /// values the same way.
        /// </summary>
        public SimpleAttributesInitializer(
            int strength,
            int endurance,
            int constitution,
            int quickness,
            int coordination,
            int charisma,
            int awareness,
            int intellect)
        {
            Strength = strength;
            Endurance = endurance;
            Constitution = constitution;
            Quickness = quickness;
            Coordination = coordination;
            Charisma = charisma;
            Awareness = awareness;
            Intellect = intellect;
        }

        /// <summary>
        /// The setter is private, so attributes can be changed only inside this class.
        /// </summary>
        public int Strength
        {
            get => strength;
            private set { strength = value; }
        }

        public int Endurance
        {
            get => endurance;
            private set { endurance = value; }
        }

        public int Constitution
        {
            get => constitution;
            private set { constitution = value; }
        }

        public int Quickness
        {
            get => quickness;
            private set { quickness = value; }
        }

        public int Coordination
        {
            get => coordination;
            private set { coordination = value; }
        }

        public int Charisma
        {
            get => charisma;
            private set { charisma = value; }
        }

        public int Awareness
        {
            get => awareness;
            private set { awareness = value; }
        }

        public int Intellect
        {
            get => intellect;
            private set { intellect = value; }
        }
    }
}
