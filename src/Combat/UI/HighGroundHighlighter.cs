/*
 * Plays a highlight animation by firing the Animator's Launch trigger.
 */
using UnityEngine;

namespace Vellezo.Rlcs.Combat.UI
{
    public class HighGroundHighlighter : MonoBehaviour
    {
        [SerializeField]
        private Animator animator;
        /// <summary>
        /// Hashed once per instance so each launch passes an int instead of the trigger name.
        /// </summary>
        private int launchHash = Animator.StringToHash("Launch");

        public void LaunchHighlighter()
        {
            animator.SetTrigger(launchHash);
        }

        #region Unity Stuff
        private void OnValidate()
        {
        }
        #endregion
    }
}
