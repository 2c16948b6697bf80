using UnityEngine;

namespace Vellezo.Rlcs.Characters.Skills
{
    /// <summary>
    /// Defines the modifier rules of the player's weapon skills dependent on their ShortSword skills.
    /// </summary>
    [CreateAssetMenu(fileName = "ShortSwordSkillComparison", menuName = "Rlcs/Single/Character/Skills/ShortSwordComparison")]
    public class SkillsShortSwordComparison : ScriptableObject
    {

        /// <summary>
        /// Multipliers on ShortSword limited to 0..1 in the inspector. A non-negative ShortSword
        /// therefore never yields a larger derived skill: 0.8 with 40 gives 32.
        /// </summary>
        [SerializeField]
        [Range(0, 1)]
        private float longSword;
        [SerializeField]
        [Range(0, 1)]
        private float polearm;
        [SerializeField]
        [Range(0, 1)]
        private float axeMace;

        public float LongSword { get => longSword; }
        public float Polearm { get => polearm; }
        public float AxeMace { get => axeMace; }
    }
}
