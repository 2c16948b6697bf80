using UnityEngine;

namespace Vellezo.Rlcs.Combat.AI {
    /// <summary>
    /// ScriptableObject: Stores simple conduct to apply to action weights. By itself it is the basis for any conduct.
    /// </summary>
    [CreateAssetMenu(fileName = "SimpleConduct", menuName = "Rlcs/Combat/AI/SimpleConduct")]
    public class SimpleConduct : ScriptableObject {
        [SerializeField, Tooltip("The Action weight will be multiplied by this coefficient")]
        protected float coefficient;
        public float Coefficient => coefficient;

        [SerializeField, Tooltip("If the enemy stance is below this threshold, the action becomes less desirable")]
        protected float minimumEnemyStance;

        public virtual void ApplyMinimumStance(ref float weight, float enemyStance) {
            // The second test prevents dividing by zero. With a threshold of 0.5 and an enemy
            // stance of 0.25, the weight is halved.
            if (enemyStance < minimumEnemyStance && minimumEnemyStance > 0) {
                weight *= enemyStance / minimumEnemyStance;
            }
        }

        public void AdjustByDamageMultiplier(ref float weight, float multiplier) {
            // The square root halves the effect on a log scale. A multiplier of 4 doubles the
            // weight, and 0.25 halves it.
            weight *= Mathf.Sqrt(multiplier);           //use square root to smooth its effects
        }
    }
}
