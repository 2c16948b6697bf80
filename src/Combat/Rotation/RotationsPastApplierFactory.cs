/*
 * Picks the rotation applier by combat type. A phalanx fight gets the variant that carries phalanx
 * health and fatigue between rotations using the regenerate helper. Any other fight gets the
 * stateless per-enemy version.
 */
namespace Vellezo.Rlcs.Combat.Rotation {
    using UnityEngine;
    using Actions.Helpers;
    using Settings;

    public class RotationsPastApplierFactory : ScriptableObject {
        [SerializeField]
        [Tooltip("Helper for the Phalanx Regenerate action")]
        private PhalanxRegenerateActionHelper phalanxRegenHelper;

        public IRotationsPastApplier MakeRotationsPastApplier(CombatType combatType, IRotationEnemySettings settings) {
            if (combatType == CombatType.VsPhalanx) {
                return new PhalanxRotationsPastApplier(settings, this.phalanxRegenHelper);
            }

            return new RotationsPastApplier(settings);
        }
    }
}
