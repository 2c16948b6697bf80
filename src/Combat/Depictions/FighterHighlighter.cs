using UnityEngine;

namespace Vellezo.Rlcs.Combat.Depictions {
    /// <summary>
    /// Canvas script that highlights visually a fighter when he attacks or defends
    /// </summary>
    [RequireComponent(typeof(CanvasGroup))]
    [RequireComponent(typeof(Animator))]
    public class FighterHighlighter : MonoBehaviour {
        private CanvasGroup canvasGroup;
        private Animator animator;

        /// <summary>
        /// Hashed once per instance so triggers avoid string lookups.
        /// </summary>
        private int launchHash = Animator.StringToHash("Launch");

        /// <summary>
        /// Displays the highlighting image
        /// </summary>
        public void TurnOn() {
            canvasGroup.alpha = 1f;
            animator.SetTrigger(launchHash);
        }

        /// <summary>
        /// Hides the highlighting image
        /// </summary>
        public void TurnOff() {
            // Only alpha is cleared. The animator state is left as is.
            canvasGroup.alpha = 0f;
        }

        /// <summary>
        /// RequireComponent guarantees both components. TurnOn and TurnOff must not run before
        /// Awake.
        /// </summary>
        private void Awake() {            
            canvasGroup = GetComponent<CanvasGroup>();
            animator = GetComponent<Animator>();
        }
    }
}
