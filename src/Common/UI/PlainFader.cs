/*
 * Implements IFader by forwarding to a FadingPerformer. Instant hide and full visibility set alpha
 * directly, and Fade waits on the performer's coroutine.
 */
using System.Collections;
using UnityEngine;

namespace Vellezo.Rlcs.Common.UI
{
    public class PlainFader : MonoBehaviour, IFader
    {
        [SerializeField]
        private FadingPerformer performer = default;

        public IEnumerator Fade(float finalAlpha)
        {
            // Yielding the nested enumerator makes callers of Fade wait until the fade completes.
            yield return performer.PerformFading(finalAlpha);
        }

        public void InstantHide()
        {
            performer.SetFaderInstantAlpha(0);
        }

        public void InstantFullyVisible()
        {
            performer.SetFaderInstantAlpha(1);
        }

        #region Enforce Values
        private void OnValidate()
        {
        }
        #endregion
    }
}
