using Vellezo.Rlcs.Common.Commands;
using UnityEngine;

namespace Vellezo.Rlcs.Interface.UInput.Triggers {
    /// <summary>
    /// Executor key trigger.
    /// </summary>
    [RequireComponent(typeof(ICommand))]
    public class ExecutorKeyTrigger : KeyTrigger {
        /// <summary>
        /// Associated KeyCode for the command.
        /// </summary>
        [SerializeField]
        private KeyCode associatedKeyCode;

        /// <summary>
        /// Command to execute.
        /// </summary>
        private ICommand command;

        /// <summary>
        /// Executes the command when the trigger can do so.
        /// </summary>
        public override void Trigger() {
            command.Execute();
        }

        /// <summary>
        /// Setup.
        /// </summary>
        protected override void Awake() {
            // base.Awake runs first, and keyCode must hold the serialized key before the base
            // Start registers it.
            base.Awake();
            keyCode = associatedKeyCode;
            command = GetComponent<ICommand>();
        }

        /// <summary>
        /// Validates user fields on the editor.
        /// </summary>
        private void OnValidate() { }
    }
}
