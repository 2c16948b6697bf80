/*
 * Fades a canvas group in or out at a steady rate and switches its input around the fade. Show
 * activates the object, fades alpha to 1 and only then enables input. Hide turns input off first,
 * fades alpha to 0 and then raises Hidden. Both first stop the previous fade, so only one Fade
 * loop writes alpha at a time.
 */
using System;
using System.Collections;
using Vellezo.Rlcs.Utils;
using UnityEngine;

namespace Vellezo.Rlcs.Combat.UI
{
    public class ActionContainerFader : MonoBehaviour
    {
        public event EventHandler Hidden;

        [SerializeField]
        private CanvasGroup canvasGroup;
        [SerializeField] private float fadeDuration;
    
        private Coroutine lastCoroutine;
    
        public IEnumerator Show()
        {
            gameObject.SetActive(true);
            StopRunningCoroutine();
            yield return lastCoroutine = StartCoroutine(Fade(1f));
            CanvasGroupManipulator.Show(canvasGroup);
            canvasGroup.interactable = true;
            canvasGroup.blocksRaycasts = true;
        }
    
        public IEnumerator Hide()
        {
            canvasGroup.interactable = false;
            canvasGroup.blocksRaycasts = false;
            StopRunningCoroutine();
            yield return lastCoroutine = StartCoroutine(Fade(0f));
            Hidden?.Invoke(this, null);
        }

        private void StopRunningCoroutine()
        {
            if (lastCoroutine != null)
            {
                StopCoroutine(lastCoroutine);
            }
        }

        private IEnumerator Fade(float finalAlpha)
        {
            // Speed is set so that any starting alpha reaches the target in fadeDuration seconds.
            // For example, going from 0.4 to 1 over 0.5 s gives a speed of 1.2 per second.
            var fadeSpeed = Mathf.Abs(canvasGroup.alpha - finalAlpha) / fadeDuration;
        
            while (!Mathf.Approximately(canvasGroup.alpha, finalAlpha))
            {
                canvasGroup.alpha = Mathf.MoveTowards(canvasGroup.alpha, finalAlpha, fadeSpeed * Time.deltaTime);
                yield return null;
            }
        }
    }
}
