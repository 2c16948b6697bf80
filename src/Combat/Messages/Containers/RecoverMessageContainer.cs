/*
 * Message set for the recover action. The opening, success and failure templates come from a
 * referenced basic container, and one extra template covers a recovery that was not disturbed.
 */
namespace Vellezo.Rlcs.Combat.Messages.Containers {
    using UnityEngine;

    public class RecoverMessageContainer : ScriptableObject, IRecoverMessageContainer {
        [SerializeField]
        private BasicMessageContainer basicMessageContainer;
        [SerializeField]
        private CombatMessageTemplate undisturbedRecover;

        public CombatMessageTemplate Opening
        {
            get
            {
                return this.basicMessageContainer.Opening;
            }
        }

        public CombatMessageTemplate Success
        {
            get
            {
                return this.basicMessageContainer.Success;
            }
        }

        public CombatMessageTemplate Failure
        {
            get
            {
                return this.basicMessageContainer.Failure;
            }
        }

        /// <summary>
        /// Held on this asset and not forwarded, so it does not depend on the basic container.
        /// </summary>
        public CombatMessageTemplate UndisturbedRecover
        {
            get
            {
                return this.undisturbedRecover;
            }
        }

        private void OnValidate() {
            
        }
    }
}
