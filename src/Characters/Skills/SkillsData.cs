/*
 * Editable asset that supplies fixed starting values for all seven skills through
 * ISkillsInitializer. The values are read-only from code.
 */
using UnityEngine;

namespace Vellezo.Rlcs.Characters.Skills
{
    /// <summary>
    /// Per-character scriptable object data which allow the values for
    /// an enemy character's to be set.
    /// </summary>
    [CreateAssetMenu(fileName = "CharSkills", menuName = "Rlcs/Character/Skills")]
    public class SkillsData : ScriptableObject, ISkillsInitializer
    {
        /// <summary>
        /// No range is enforced here. SkillSet copies these values unchanged, while PlayerSkillSet
        /// reads only short sword, shield and javelin and passes them through its limits enforcer.
        /// </summary>
        [SerializeField]
        private int shortSword;
        [SerializeField]
        private int longSword;
        [SerializeField]
        private int polearm;
        [SerializeField]
        private int axeMace;
        [SerializeField]
        private int javelin;
        [SerializeField]
        private int shield;
        [SerializeField]
        private int unarmed;

        public int ShortSword { get => shortSword; }
        public int LongSword { get => longSword; }
        public int Polearm { get => polearm; }
        public int AxeMace { get => axeMace; }
        public int Javelin { get => javelin; }
        public int Shield { get => shield; }
        public int Unarmed { get => unarmed; }
    }
}
