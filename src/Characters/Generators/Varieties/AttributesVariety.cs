/*
 * Holds one editable min–max range asset for each of eight character attributes, created from the
 * Unity asset menu and read through the IAttributesVariety interface. Each field references a
 * separate CharacterValueVariety asset, so several attribute sets can share one range asset, and
 * editing it changes all of them.
 */
using UnityEngine;

namespace Vellezo.Rlcs.Characters.Generators.Varieties
{
    [CreateAssetMenu(fileName = "AttributesVariety", menuName = "Rlcs/Character/Randomizer/AttributesVariety")]
    public class AttributesVariety : ScriptableObject, IAttributesVariety
    {
        [SerializeField]
        private CharacterValueVariety strength;
        [SerializeField]
        private CharacterValueVariety endurance;
        [SerializeField]
        private CharacterValueVariety constitution;
        [SerializeField]
        private CharacterValueVariety quickness;
        [SerializeField]
        private CharacterValueVariety coordination;
        [SerializeField]
        private CharacterValueVariety charisma;
        [SerializeField]
        private CharacterValueVariety awareness;
        [SerializeField]
        private CharacterValueVariety intellect;

        /// <summary>
        /// Properties hand out the assets typed as the interface, and a slot left unassigned in the
        /// inspector comes back as a null reference.
        /// </summary>
        public ICharacterValueVariety Strength => strength;
        public ICharacterValueVariety Endurance => endurance;
        public ICharacterValueVariety Constitution => constitution;
        public ICharacterValueVariety Quickness => quickness;
        public ICharacterValueVariety Coordination => coordination;
        public ICharacterValueVariety Charisma => charisma;
        public ICharacterValueVariety Awareness => awareness;
        public ICharacterValueVariety Intellect => intellect;
    }
}
