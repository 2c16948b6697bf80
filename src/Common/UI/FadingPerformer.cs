/*
 * Fades a CanvasGroup's alpha toward a target and is run as a Unity coroutine, so each step waits
 * one frame.
 */
using System;
using System.Collections;
using UnityEngine;

namespace Vellezo.Rlcs.Common.UI
{
    public class FadingPerformer : MonoBehaviour
    {
        [SerializeField]
        private CanvasGroup fader = default;

        [SerializeField]
        private float fadeDuration = 1f;

        #region Flags setup
        public void SetFaderInstantAlpha(float alpha)
        {
            fader.alpha = alpha;
        }

        public void SetFaderBlocksRaycasts(bool blocksRaycasts)
        {
            fader.blocksRaycasts = blocksRaycasts;
        }
        #endregion

        #region Fading in & out
        public IEnumerator PerformFading(float finalAlpha)
        {
            // Speed scales with the remaining distance, so every fade lasts fadeDuration: from 0.2
            // to 1 over 1s gives 0.8 per second.
            float fadeSpeed = Mathf.Abs(fader.alpha - finalAlpha) / fadeDuration;

            while (!Mathf.Approximately(fader.alpha, finalAlpha))
            {
                // Unscaled time keeps fading while timeScale is zero, and MoveTowards clamps at
                // finalAlpha so the loop ends.
                fader.alpha = Mathf.MoveTowards(fader.alpha, finalAlpha, fadeSpeed * Time.unscaledDeltaTime);
                yield return null;
            }
        }
        #endregion

        #region Enforce values
        private void OnValidate()
        {
        }
        #endregion
    }
}
