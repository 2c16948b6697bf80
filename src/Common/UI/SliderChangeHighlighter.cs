/*
 * Blinks a fader over the slider each time its value changes, for as long as listening is on.
 * StartListening and StopListening are meant to be called in pairs. Each change restarts the
 * sequence from a hidden fader and runs the configured number of fade-in and fade-out cycles.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Rlcs.Common.UI
{
    /// <summary>
    /// Blinks a highlight over a slider each time its value changes
    /// </summary>
    public class SliderChangeHighlighter : MonoBehaviour
    {
        [SerializeField, Tooltip("Slider whose changes are highlighted")]
        private Slider slider = default;
        [SerializeField]
        private PlainFader fader = default;
        [SerializeField, Tooltip("Number of blinks when the value changes")]
        private int blinks = default;

        public void StartListening()
        {
            slider.onValueChanged.AddListener(SliderChanged);
        }

        public void StopListening()
        {
            slider.onValueChanged.RemoveListener(SliderChanged);
        }

        private void SliderChanged(float value)
        {
            // Coroutines cannot start on an inactive object, so value changes made while it is
            // hidden are ignored.
            if (gameObject.activeInHierarchy)
            {
                // Stopping first cancels a blink that is still running, so rapid changes restart
                // the sequence instead of stacking overlapping fades.
                StopAllCoroutines();
                StartCoroutine(Blink());
            }
        }

        private IEnumerator Blink()
        {
            fader.InstantHide();
            // With blinks set to 0 or below, the fader is only hidden.
            for (int i = 0; i < blinks; ++i)
            {
                yield return StartCoroutine(fader.Fade(1f));
                yield return StartCoroutine(fader.Fade(0f));
            }
        }
    }
}
