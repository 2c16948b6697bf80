/*
 * Message set for attacks. Opening, Success and Failure are forwarded from a referenced basic
 * container asset, while the armor and grazed templates are held on this asset. Editing that basic
 * container changes these three messages for every container that points to it.
 */
namespace Vellezo.Rlcs.Combat.Messages.Containers {
    using UnityEngine;

    [CreateAssetMenu(fileName = "AttackMessageContainer", menuName = "Rlcs/Combat/MessageContainers/Attack")]
    public class AttackMessageContainer : ScriptableObject, IAttackMessageContainer {
        [SerializeField]
        private BasicMessageContainer basicMessageContainer;
        [SerializeField]
        private CombatMessageTemplate armorMessage;
        [SerializeField]
        private CombatMessageTemplate grazedMessage;

        /// <summary>
        /// Read through the basic container on every access rather than stored here, so edits to
        /// that asset show up at once.
        /// </summary>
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

        public CombatMessageTemplate Armor
        {
            get
            {
                return this.armorMessage;
            }
        }

        public CombatMessageTemplate Grazed
        {
            get
            {
                return this.grazedMessage;
            }
        }

        private void OnValidate() {
            
        }
    }
}
