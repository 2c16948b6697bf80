using Vellezo.Rlcs.Common.Commands;
using Vellezo.Rlcs.Options;
using UnityEngine;

namespace Vellezo.Rlcs.Interface.UInput.Executors {
    /// <summary>
    /// Command for opening the options panel.
    /// </summary>
    public class OpenOptionsCommand : MonoBehaviour, ICommand {
        /// <summary>
        /// Options main component.
        /// </summary>
        [SerializeField]
        [Tooltip("Options main component prefab")]
        private OptionsMain optionsPrefab;

        /// <summary>
        /// Executes the command.
        /// </summary>
        public void Execute() {
            // Every call creates a new instance from the prefab. This command keeps no reference
            // to what it creates.
            Instantiate(optionsPrefab);
        }

        /// <summary>
        /// Validates user fields on the editor.
        /// </summary>
        private void OnValidate() { }
    }
}
