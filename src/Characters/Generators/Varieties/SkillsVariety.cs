/*
 * Holds one editable min–max range asset for each of seven combat skills, created from the Unity
 * asset menu and read through the ISkillsVariety interface. Like the attribute set, each field
 * references a separate CharacterValueVariety asset that other sets can share.
 */
using UnityEngine;

namespace Vellezo.Rlcs.Characters.Generators.Varieties
{
    [CreateAssetMenu(fileName = "SkillsVariety", menuName = "Rlcs/Character/Randomizer/SkillsVariety")]
    public class SkillsVariety : ScriptableObject, ISkillsVariety
    {
        [SerializeField]
        private CharacterValueVariety shortSword;
        [SerializeField]
        private CharacterValueVariety longSword;
        [SerializeField]
        private CharacterValueVariety polearm;
        [SerializeField]
        private CharacterValueVariety axeMace;
        [SerializeField]
        private CharacterValueVariety javelin;
        [SerializeField]
        private CharacterValueVariety shield;
        [SerializeField]
        private CharacterValueVariety unarmed;

        /// <summary>
        /// Each property exposes its asset only as ICharacterValueVariety, and an unassigned skill
        /// yields a null reference.
        /// </summary>
        public ICharacterValueVariety ShortSword => shortSword;
        public ICharacterValueVariety LongSword => longSword;
        public ICharacterValueVariety Polearm => polearm;
        public ICharacterValueVariety AxeMace => axeMace;
        public ICharacterValueVariety Javelin => javelin;
        public ICharacterValueVariety Shield => shield;
        public ICharacterValueVariety Unarmed => unarmed;
    }
}
