/*
 * Turns a character's opinion into a chance by placing it linearly between two configured bounds,
 * and can roll against that chance.
 */
using Vellezo.Rlcs.Rng;
using Vellezo.Rlcs.Characters;
using UnityEngine;

namespace Vellezo.Rlcs.Characters.Training
{
    [CreateAssetMenu(fileName = "OpinionRequirement", menuName = "Rlcs/Character/Training/OpinionRequirement")]
    public class OpinionRequirement : ScriptableObject
    {
        [SerializeField] private int opinionLowerBound;
        [SerializeField] private int opinionUpperBound;

        public float GetChance(int currentOpinion)
        {
            // Mathf.Lerp clamps its last argument to 0..1. With bounds 0 and 100, an opinion of 25
            // gives 0.25, any opinion at or below 0 gives 0, and any opinion at or above 100 gives
            // 1.
            return Mathf.Lerp(0f, 1f, (float)(currentOpinion - opinionLowerBound) / (float)(opinionUpperBound - opinionLowerBound));
        }

        public bool Roll(int currentOpinion, IRandom random)
        {
            return random.Roll(GetChance(currentOpinion));
        }

        private void OnValidate()
        {
        }
    }
}
