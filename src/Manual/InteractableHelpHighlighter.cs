using Vellezo.Rlcs.Common.UI;
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Vellezo.Rlcs.Manual
{
    [RequireComponent(typeof(IInteractableHelpRegulator))]
    public class InteractableHelpHighlighter : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
    {
        [SerializeField] PlainFader fader = default;
        [SerializeField][Tooltip("Number of blinks when animating the highlighter")] int blinks = default;
        [SerializeField][Tooltip("Transparency of this highlighter on hover")] float hoverAlpha = default;

        IInteractableHelpRegulator regulator = default;

        public void OnPointerEnter(PointerEventData eventData)
        {
            InstantTurnOff();
            StartCoroutine(fader.Fade(hoverAlpha));
        }

        public void OnPointerExit(PointerEventData eventData)
        {
            InstantTurnOff();
        }

        private void Awake()
        {
            regulator = GetComponent<IInteractableHelpRegulator>() ?? new NullInteractableHelpRegulator();
        }

        private void Start()
        {
            if (regulator.CanHighlight()) {
                StartCoroutine(Highlight());
                regulator.Highlighted();
            }
        }

        private void OnDisable()
        {
            InstantTurnOff();
        }

        private IEnumerator Highlight()
        {
            yield return StartCoroutine(Blink());
        }

        private IEnumerator TurnOff()
        {
            yield return StartCoroutine(fader.Fade(0));
        }

        private void InstantTurnOff()
        {
            StopAllCoroutines();
            fader.InstantHide();
        }

        private IEnumerator Blink()
        {
            fader.InstantHide();
            for (int i = 0; i < blinks; ++i)
            {
                yield return StartCoroutine(fader.Fade(1f));
                yield return StartCoroutine(fader.Fade(0f));
            }
        }

        private void OnValidate()
        {
#if UNITY_EDITOR
#endif
        }
    }
}
