using System.Collections;
using UnityEngine;

namespace Vellezo.Rlcs.Common.UI
{
    /// <summary>
    /// Fader covering the whole screen on scene changes. It blocks clicks while the screen is not clear.
    /// </summary>
    public class ScreenFader : MonoBehaviour
    {
        [SerializeField]
        private FadingPerformer performer = default;

        public IEnumerator Fade(float finalAlpha)
        {
            // Clicks stay blocked for the whole fade and afterwards unless the fader is fully
            // clear. Fading to 0.5 still blocks, and only 0 releases.
            performer.SetFaderBlocksRaycasts(true);
            yield return performer.PerformFading(finalAlpha);
            performer.SetFaderBlocksRaycasts(finalAlpha > 0f);
        }

        /// <summary>
        /// Covers the screen at once and blocks clicks, with no fade.
        /// </summary>
        public void InstantFullyVisible()
        {
            performer.SetFaderInstantAlpha(1);
            performer.SetFaderBlocksRaycasts(true);
        }

        #region Enforce Values
        private void OnValidate()
        {
        }
        #endregion
    }
}
