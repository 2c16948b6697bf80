/*
 * Extends the simple conduct in two ways. The coefficient is chosen by how high the success chance
 * is. Too low an enemy stance removes the action instead of scaling its weight down.
 */
using UnityEngine;

namespace Vellezo.Rlcs.Combat.AI {
    /// <summary>
    /// ScriptableObject: Stores complex conduct to apply to action weights
    /// </summary>
    [CreateAssetMenu(fileName = "ComplexConduct", menuName = "Rlcs/Combat/AI/ComplexConduct")]
    public sealed class ComplexConduct : SimpleConduct {
        [SerializeField, Tooltip("Overall action success chance above this value will be considered good."), Range(0f, 1f)]
        private float goodChance;
        [SerializeField]
        private float goodChanceCoefficient;
        [SerializeField, Tooltip("Overall action success chance above this value will be considered excellent."), Range(0f, 1f)]
        private float excellentChance;
        [SerializeField]
        private float excellentChanceCoefficient;
        [SerializeField, Tooltip("Overall action success chance above this value will be considered good.")]
        private float badChance;
        [SerializeField]
        private float badChanceCoefficient;

        /// <summary>
        /// Depending on the weight the coefficient varies.
        /// </summary>
        public float GetCoefficient(float baseWeight) {
            // Bands are tested from the top down. With goodChance 0.6 and excellentChance 0.8, a
            // value of 0.85 returns excellentChanceCoefficient, 0.7 returns goodChanceCoefficient,
            // and 0.5 or exactly 0.6 falls through to the inherited base coefficient.
            if (baseWeight > excellentChance) {
                return excellentChanceCoefficient;
            } else if (baseWeight > goodChance) {
                return goodChanceCoefficient;
            }

            return coefficient;
        }

        /// <summary>
        /// Replaces the base proportional reduction: any enemy stance strictly below
        /// minimumEnemyStance sets the weight to zero, so the action cannot be picked.
        /// </summary>
        public override void ApplyMinimumStance(ref float weight, float enemyStance) {
            if (enemyStance < minimumEnemyStance) {
                weight = 0;
            }
        }

        private void OnValidate() {
        }
    }
}
