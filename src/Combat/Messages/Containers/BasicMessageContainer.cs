/*
 * Asset holding the three templates the other message containers forward instead of repeating:
 * opening, success and failure.
 */
namespace Vellezo.Rlcs.Combat.Messages.Containers {
    using UnityEngine;

    [CreateAssetMenu(fileName = "BasicMessageContainer", menuName = "Rlcs/Combat/MessageContainers/Basic")]
    public class BasicMessageContainer : ScriptableObject, IBasicMessageContainer {
        [SerializeField]
        private CombatMessageTemplate opening;
        [SerializeField]
        private CombatMessageTemplate success;
        [SerializeField]
        private CombatMessageTemplate failure;

        /// <summary>
        /// Each getter returns the inspector-assigned template as is, so an unassigned field gives
        /// null.
        /// </summary>
        public CombatMessageTemplate Opening
        {
            get
            {
                return this.opening;
            }
        }

        public CombatMessageTemplate Success
        {
            get
            {
                return this.success;
            }
        }

        public CombatMessageTemplate Failure
        {
            get
            {
                return this.failure;
            }
        }

        private void OnValidate() {
            
        }
    }
}
