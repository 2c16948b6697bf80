using Vellezo.Rlcs.Common.UI;
using System;
using System.Collections;
using UnityEngine;

namespace Vellezo.Rlcs.Management.LevelLoading
{
    /// <summary>
    /// Scene change load operator fade.
    /// </summary>
    public class SceneChangeLoadOperator : MonoBehaviour, ILoadOperator
    {
        [SerializeField]
        private ScreenFader fader;

        public event EventHandler StartedLoading;
        public event EventHandler FinishedLoading;

        public IEnumerator OnStart()
        {
            StartedLoading?.Invoke(this, null);
            // Alpha 1 is fully opaque; OnStart ends only when the fade coroutine ends.
            yield return StartCoroutine(Fade(1f));
        }

        /// <summary>
        /// (Nothing to use this for at the moment)
        /// </summary>
        /// <param name="percent"></param>
        public void MarkProgress(float percent)
        {

        }

        public IEnumerator OnFinish()
        {
            yield return StartCoroutine(Fade(0f));
            // Raised only once the screen is fully transparent again.
            FinishedLoading?.Invoke(this, null);
        }

        /// <summary>
        /// There's a case when we want fading to occur at the same frame and not when an interruptive load operation is done.
        /// </summary>
        /// <returns></returns>
        public IEnumerator InstantFade()
        {
            
            // Raises StartedLoading like OnStart, but makes the screen opaque in the same frame,
            // then waits one frame.
            StartedLoading?.Invoke(this, null);
            fader.InstantFullyVisible();
            yield return null;
        }

        private IEnumerator Fade(float finalAlpha)
        {
            yield return StartCoroutine(fader.Fade(finalAlpha));
        }

        private void OnValidate()
        {
        }
    }
}
