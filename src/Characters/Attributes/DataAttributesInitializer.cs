/*
 * Stores eight designer-set attribute integers in an asset created from the
 * Rlcs/Character/Attributes menu, and serves them read-only through IAttributesInitializer so an
 * attribute holder can be seeded from it.
 */
using UnityEngine;

namespace Vellezo.Rlcs.Characters.Attributes
{
    [CreateAssetMenu(fileName = "CharAttributes", menuName = "Rlcs/Character/Attributes")]
    public class DataAttributesInitializer : ScriptableObject, IAttributesInitializer
    {
        [SerializeField]
        private int strength;
        [SerializeField]
        private int endurance;
        [SerializeField]
        private int constitution;
        [SerializeField]
        private int quickness;
        [SerializeField]
        private int coordination;
        [SerializeField]
        private int charisma;
        [SerializeField]
        private int awareness;
        [SerializeField]
        private int intellect;

        /// <summary>
        /// Values come straight from the serialized fields with no range check, so zero or negative
        /// numbers are passed on exactly as entered.
        /// </summary>
        public int Strength => strength;

        public int Endurance => endurance;

        public int Constitution => constitution;

        public int Quickness => quickness;

        public int Coordination => coordination;

        public int Charisma => charisma;

        public int Awareness => awareness;

        public int Intellect => intellect;
    }
}
