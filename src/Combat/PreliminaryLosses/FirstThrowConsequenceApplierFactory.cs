/*
 * Chooses how first-throw results affect the enemy side. Fights against a phalanx get an applier
 * built with the phalanx throw helper, and every other combat type gets an applier that does
 * nothing.
 */
namespace Vellezo.Rlcs.Combat.PreliminaryLosses {
    using Actions.Helpers;
    using UnityEngine;

    public class FirstThrowConsequenceApplierFactory : ScriptableObject {
        [SerializeField]
        [Tooltip("The throw action helper used vs phalanx")]
        private ThrowActionHelper vsPhalanxThrowHelper;

        public IFirstThrowConsequenceApplier MakeFirstThrowApplier(CombatType combatType) {
            if (combatType == CombatType.VsPhalanx) {
                return new PhalanxFirstThrowConsequenceApplier(vsPhalanxThrowHelper);
            }
            return new NullFirstThrowConsequenceApplier();
        }
    }
}
