/*
 * Asset, created from the editor's asset menu, that holds one tooltip content string and exposes
 * it read-only through Content.
 */
namespace Vellezo.Rlcs.Manual.Tooltips.CombatActions.Data {
    using UnityEngine;

    [CreateAssetMenu(fileName = "SimpleTooltipData", menuName = "Rlcs/Combat/Tooltips/Data/Simple")]
    public class SimpleTooltipData : ScriptableObject {
        [SerializeField]
        [Tooltip("Tooltip content localization key")]
        private string content;

        public string Content {
            get {
                return content;
            }
        }

        private void OnValidate() {
        }
    }
}
