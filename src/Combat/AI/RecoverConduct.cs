/*
 * Weights the Recover action by how far the AI's stance has fallen. The weight grows with the cube
 * of the missing stance and is scaled so it equals 1 at weightOneStance. It is cut when the AI
 * already outstands every opponent.
 */
using UnityEngine;

namespace Vellezo.Rlcs.Combat.AI {
    /// <summary>
    /// ScriptableObject: Conduct for regaining stance 
    /// </summary>
    [CreateAssetMenu(fileName = "RecoverConduct", menuName = "Rlcs/Combat/AI/RecoverConduct")]
    public class RecoverConduct : ScriptableObject {
        [SerializeField, Tooltip("At this stance, the unmodified weight assigned to the recovery action will be 1")]
        private float weightOneStance;
        [SerializeField, Tooltip("In case the AI has the highest stance compared to its opponents, this value will be multiplied by the lowest opponent stance in order to obtain the weight coefficient"), Range(0f, 1f)]
        private float lowestStanceMultiplier;
        [SerializeField, Tooltip("When its own Stance is below this value, the opponents' Stance is ignored when the AI decides if a Recover action is necessary")]
        private float stanceToIgnoreOpponents;

        public float GetWeight(float stance, float highestOpponentStance, float lowestOpponentStance) {
            float weight = GetWeight(stance);

            // Both conditions must hold: the AI is not too weakened to care about opponents, and
            // it leads the highest opponent. Example: lowest opponent stance 0.3 and multiplier
            // 0.5 scale the weight by 0.15.
            if (stance >= stanceToIgnoreOpponents && stance > highestOpponentStance) {
                weight *= lowestOpponentStance * lowestStanceMultiplier;
            }

            return weight;
        }

        public float GetWeight(float stance) {
            // The ×100 factors cancel in the ratio. With weightOneStance 0.5, stance 0.8 gives
            // 20³/50³ = 0.064, while stance 0.2 gives 80³/50³ = 4.096.
            return Mathf.Pow((1f - stance) * 100f, 3f) / Mathf.Pow((1f - weightOneStance) * 100f, 3f);
        }

        private void OnValidate() {
        }
    }
}
