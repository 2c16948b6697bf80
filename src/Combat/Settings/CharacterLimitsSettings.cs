/*
 * Asset holding the minimum, average and maximum values for attributes and skills, read through
 * ICharacterLimitsSettings. Their ordering is left to whoever edits the asset.
 */
using UnityEngine;

namespace Vellezo.Rlcs.Combat.Settings
{
    [CreateAssetMenu(fileName = "CharacterLimitsSettings", menuName = "Rlcs/Combat/Settings/CharacterLimits")]
    public class CharacterLimitsSettings : ScriptableObject, ICharacterLimitsSettings
    {
        [Header("Attributes and Skills"), SerializeField]
        private int minValue;
        [SerializeField]
        private int averageValue;
        [SerializeField]
        private int maxValue;
        public int MinValue => minValue;
        public int AverageValue => averageValue;
        public int MaxValue => maxValue;
    }
}
