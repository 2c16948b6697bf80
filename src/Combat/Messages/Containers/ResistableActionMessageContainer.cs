/*
 * Message set for actions a target can resist. Opening, success and failure are forwarded from a
 * referenced basic container, and a resist template held here covers the case where the target
 * resisted.
 */
namespace Vellezo.Rlcs.Combat.Messages.Containers {
    using UnityEngine;

    [CreateAssetMenu(fileName = "ResistableMessageContainer", menuName = "Rlcs/Combat/MessageContainers/Resistable")]
    public class ResistableActionMessageContainer : ScriptableObject, IResistableActionMessageContainer {
        [SerializeField]
        private BasicMessageContainer basicMessageContainer;
        [SerializeField]
        private CombatMessageTemplate resistMessage;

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
        /// The only template this asset owns; the other three change whenever the shared basic
        /// container is edited.
        /// </summary>
        public CombatMessageTemplate Resist
        {
            get
            {
                return this.resistMessage;
            }
        }

        private void OnValidate() {
            
        }
    }
}
