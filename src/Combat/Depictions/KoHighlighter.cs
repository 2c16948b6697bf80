using UnityEngine;

namespace Vellezo.Rlcs.Combat.Depictions {
    /// <summary>
    /// Script on canvas item responsible of highlighting when a fighter is KO
    /// </summary>
    [RequireComponent(typeof(Animator))]
    public class KoHighlighter : MonoBehaviour {
        private Animator animator;

        private int koHash = Animator.StringToHash("Ko");

        /// <summary>
        /// Displays the highlighting image
        /// </summary>
        public void HighlightKo()  => 
            animator.SetTrigger(koHash);
        
        /// <summary>
        /// RequireComponent guarantees the Animator. HighlightKo must not run before Awake.
        /// </summary>
        private void Awake() {            
            animator = GetComponent<Animator>();
        }
    }
}
