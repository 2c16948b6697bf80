/*
 * Asset holding the three templates specific to throws: failed approach, broken shield and
 * critical hit. A throw-action container references it and forwards them. Each getter simply
 * returns its inspector-assigned field.
 */
namespace Vellezo.Rlcs.Combat.Messages.Containers {
    using UnityEngine;

    [CreateAssetMenu(fileName = "ThrowSpecificMessageContainer", menuName = "Rlcs/Combat/MessageContainers/ThrowSpecific")]
    public class ThrowSpecificMessageContainer : ScriptableObject, IThrowSpecificMessageContainer {
        [SerializeField]
        private CombatMessageTemplate failApproach;
        [SerializeField]
        private CombatMessageTemplate shieldBroken;
        [SerializeField]
        private CombatMessageTemplate critical;

        public CombatMessageTemplate FailApproach
        {
            get
            {
                return this.failApproach;
            }
        }

        public CombatMessageTemplate ShieldBroken
        {
            get
            {
                return this.shieldBroken;
            }
        }
        
        public CombatMessageTemplate Critical
        {
            get
            {
                return this.critical;
            }
        }
    }
}
