/*
 * Plays a timed attention sequence for a "click for details" tip once Show is called. The sequence
 * waits, runs Fade(1f), blinks the tip a set number of times, holds it visible and ends with
 * Fade(0f). Disabling the object cuts the sequence short and hides the tip.
 */
using Vellezo.Rlcs.Common.UI;
using System.Collections;
using UnityEngine;

namespace Vellezo.Rlcs.Combat.UI.Texts
{
    public class ClickForDetailsTipController : MonoBehaviour
    {
        [SerializeField]
        private PlainFader tipFader;

        [SerializeField]
        private float showTime;

        [SerializeField]
        private float waitBeforeShowing;

        [SerializeField]
        private float blinkTime;

        [SerializeField]
        private float blinkRepeat;

        public void Show()
        {
            // Each call starts a new sequence without stopping any running one.
            StartCoroutine(ShowTip());
        }

        private void OnDisable()
        {
            StopAllCoroutines();
            tipFader.InstantHide();
        }

        private IEnumerator ShowTip()
        {
            // Yielding the fader's Fade enumerators directly makes each fade finish before the
            // next step.
            yield return new WaitForSeconds(waitBeforeShowing);
            yield return tipFader.Fade(1f);
            // The float count is compared to an int index, so blinkRepeat 2.5 gives three blinks
            // (i = 0, 1, 2). Each blink takes 2 × blinkTime: visible for blinkTime, then hidden
            // for blinkTime.
            for(int i = 0; i < blinkRepeat; i++)
            {
                tipFader.InstantFullyVisible();
                yield return new WaitForSeconds(blinkTime);
                tipFader.InstantHide();
                yield return new WaitForSeconds(blinkTime);
            }
            tipFader.InstantFullyVisible();
            yield return new WaitForSeconds(showTime);
            yield return tipFader.Fade(0f);
        }

        void OnValidate()
        {

        }
    }
}
