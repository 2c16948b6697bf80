/*
 * A reusable asset holding a min and max set in the inspector, from which a random value is rolled
 * on demand.
 */
using Vellezo.Rlcs.Rng;
using UnityEngine;

namespace Vellezo.Rlcs.Characters.Generators.Varieties
{
    [CreateAssetMenu(fileName = "ValueVariety", menuName = "Rlcs/Character/Randomizer/ValueVariety")]
    public class CharacterValueVariety : ScriptableObject, ICharacterValueVariety
    {
        [SerializeField]
        private int min;
        [SerializeField]
        private int max;

        public int Min => min;
        public int Max => max;

        /// <summary>
        /// Delegates to the shared generator in RandomLocator; min is not checked against max here.
        /// </summary>
        public int RollValue()
        {
            return RandomLocator.RandomGenerator.RollInterval(this.min, this.max);
        }
    }
}
