/*
 * Stores eight inspector-set strings, one per character attribute, in a ScriptableObject asset and
 * exposes them through read-only properties.
 */
using UnityEngine;

namespace Vellezo.Rlcs.Characters.Attributes
{
    public class AttributeLocalizationKeys : ScriptableObject
    {
        [SerializeField, Tooltip("Strength name")]
        private string strength;
        [SerializeField, Tooltip("Endurance name")]
        private string endurance;
        [SerializeField, Tooltip("Constitution name")]
        private string constitution;
        [SerializeField, Tooltip("Quickness name")]
        private string quickness;
        [SerializeField, Tooltip("Coordination name")]
        private string coordination;
        [SerializeField, Tooltip("Charisma name")]
        private string charisma;
        [SerializeField, Tooltip("Awareness name")]
        private string awareness;
        [SerializeField, Tooltip("Intellect name")]
        private string intellect;

        /// <summary>
        /// Each property passes its serialized field straight through with no setter, so the values
        /// change only through the inspector or serialization, and an unset field is returned as is
        /// with no fallback.
        /// </summary>
        public string Strength => strength;

        public string Endurance => endurance;

        public string Constitution => constitution;

        public string Quickness => quickness;

        public string Coordination => coordination;

        public string Charisma => charisma;

        public string Awareness => awareness;

        public string Intellect => intellect;
    }
}
