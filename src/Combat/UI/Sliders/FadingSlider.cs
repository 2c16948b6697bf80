/*
 * Fades a slider's canvas group through the EventSystem drag callbacks on this object. The group
 * sits at minOpacity from Awake, rises to maxOpacity when a drag starts and drops back to
 * minOpacity when the drag ends.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Vellezo.Rlcs.Combat.UI.Sliders
{
    [RequireComponent(typeof(Slider))]
    public class FadingSlider : MonoBehaviour, IBeginDragHandler, IEndDragHandler
    {
        [SerializeField]
        private CanvasGroup canvasGroup;

        [SerializeField]
        [Tooltip("Alpha applied when the slider is not being used")]
        [Range(0,1)]
        private float minOpacity;

        [SerializeField]
        [Tooltip("Alpha applied when the slider is being used")]
        [Range(0, 1)]
        private float maxOpacity;

        public void OnBeginDrag(PointerEventData eventData)
        {
            canvasGroup.alpha = maxOpacity;
        }

        public void OnEndDrag(PointerEventData eventData)
        {
            this.canvasGroup.alpha = minOpacity;
        }

        private void Awake()
        {
            this.canvasGroup.alpha = minOpacity;
        }
    }
}
