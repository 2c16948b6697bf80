/*
 * Blinks a faded overlay a set number of times and then leaves it shown, as a coroutine the caller
 * can wait on.
 */
using System.Collections;
using Vellezo.Rlcs.Common.UI;
using UnityEngine;

namespace Vellezo.Rlcs.Manual.Highlighters
{
    /// <summary>
    /// Highlights an area of the screen while a help section explains it
    /// </summary>
    public class HelpHighlighter : MonoBehaviour
    {
        [SerializeField] PlainFader fader = default;
        [SerializeField][Tooltip("Number of blinks before the highlight stays on")] int blinks = default;

        public IEnumerator Highlight()
        {
            fader.InstantHide();
            // Each blink is a full fade in and out; with blinks at 2 that is four fades before the
            // final fade in, and with 0 only the final one runs.
            for (int i = 0; i < blinks; ++i)
            {
                yield return StartCoroutine(fader.Fade(1f));
                yield return StartCoroutine(fader.Fade(0f));
            }
            yield return StartCoroutine(fader.Fade(1f));
        }

        public IEnumerator TurnOff()
        {
            yield return StartCoroutine(fader.Fade(0f));
        }
    }
}
