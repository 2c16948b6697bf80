/*
 * Throw-action message set built from two referenced assets plus two fields of its own. Opening,
 * success and failure come from the basic container. Fail-approach, shield-broken and critical
 * come from the throw-specific container, and armor and grazed are held here. Each getter reads
 * through its source on every access, so edits to the shared assets apply to every container using
 * them.
 */
namespace Vellezo.Rlcs.Combat.Messages.Containers {
    using UnityEngine;

    [CreateAssetMenu(fileName = "ThrowActionMessageContainer", menuName = "Rlcs/Combat/MessageContainers/ThrowAction")]
    public class ThrowActionMessageContainer : ScriptableObject, IThrowActionMessageContainer {
        [SerializeField]
        private BasicMessageContainer basicMessageContainer;
        /// <summary>
        /// Source of the three throw-only templates, read on each access to FailApproach,
        /// ShieldBroken and Critical.
        /// </summary>
        [SerializeField]
        private ThrowSpecificMessageContainer throwSpecificContainer;
        [SerializeField]
        private CombatMessageTemplate armorMessage;
        [SerializeField]
        private CombatMessageTemplate grazedMessage;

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

        public CombatMessageTemplate FailApproach
        {
            get
            {
                return this.throwSpecificContainer.FailApproach;
            }
        }

        public CombatMessageTemplate ShieldBroken
        {
            get
            {
                return this.throwSpecificContainer.ShieldBroken;
            }
        }

        public CombatMessageTemplate Critical
        {
            get
            {
                return this.throwSpecificContainer.Critical;
            }
        }

        /// <summary>
        /// Armor and grazed live on this asset rather than on a shared one, matching the attack
        /// container's own pair.
        /// </summary>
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
