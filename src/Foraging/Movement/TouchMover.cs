/*
 * On-screen touch pad that turns a whole drag into one grid step for ForagingMover. Only drag
 * frames whose x or y movement beats dragResistance are summed. When the drag ends, the direction
 * of the sum is rounded to a step and handed to OrderMove. It also recolors highlightImage: five
 * pulses on start, and fades to the interaction and active colors on press and release.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Vellezo.Rlcs.Foraging.Movement
{
    public class TouchMover : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IDragHandler, IBeginDragHandler, IEndDragHandler
    {
        [SerializeField]
        private ForagingMover mover;
        [SerializeField]
        private float dragResistance;
        [Space (10)]
        [SerializeField]
        private Color highlightColor;
        [SerializeField]
        private float highlightDuration;
        [Space (5)]
        [SerializeField]
        private Color active;
        [Space (5)]
        [SerializeField]
        private Color interaction;
        [Space (5)]
        [SerializeField]
        private Image highlightImage;
        private Vector2 dragSum;

        #region Unity methods
        private void Awake ()
        {
            // Without touch support the whole object is deactivated, so none of its handlers run.
            if (Input.touchSupported)
            {
                Init ();
            }
            else
            {
                gameObject.SetActive (false);
            }
        }

        private void Init ()
        {
            StartCoroutine (HighlightingAnimation ());
            dragSum = Vector2.zero;
        }
        #endregion

        #region Visual
        private IEnumerator HighlightingAnimation ()
        {
            // Pulses from the image's starting color to highlightColor and back five times; each
            // fade takes highlightDuration.
            Color initialColor = highlightImage.color;
            for (int i = 0; i < 5; i++)
            {
                yield return StartCoroutine (Highlight (initialColor, highlightColor));
                yield return StartCoroutine (Highlight (highlightColor, initialColor));
            }
        }

        private IEnumerator Highlight (Color initialColor, Color destinationColor)
        {
            float elapsedTime = 0f;
            while (elapsedTime <= highlightDuration)
            {
                elapsedTime += Time.deltaTime;
                highlightImage.color = Color.Lerp (initialColor, destinationColor, elapsedTime / highlightDuration);
                yield return null;
            }
            highlightImage.color = Color.Lerp (initialColor, destinationColor, 1f);
        }

        public void OnPointerDown (PointerEventData eventData)
        {
            // Press and release fade from whatever color is showing, so they can start in the
            // middle of a pulse.
            StartCoroutine (Highlight (highlightImage.color, interaction));
        }

        public void OnPointerUp (PointerEventData eventData)
        {
            StartCoroutine (Highlight (highlightImage.color, active));
        }
        #endregion

        public void OnBeginDrag (PointerEventData eventData)
        {
            // Each drag starts from a zero sum.
            dragSum = Vector2.zero;
        }

        public void OnEndDrag (PointerEventData eventData)
        {
            // A sum of (120, 40) normalizes to about (0.95, 0.32) and rounds to (1, 0), a step
            // right. Near-equal axes such as (100, 100) round to (1, 1), which Move rejects as
            // diagonal. A drag with no strong frames sends (0, 0).
            mover.OrderMove (Mathf.RoundToInt (dragSum.normalized.x), Mathf.RoundToInt (dragSum.normalized.y));
        }

        public void OnDrag (PointerEventData eventData)
        {
            bool horizontally = IsDragAxisEnough (eventData.delta.x);
            bool vertically = IsDragAxisEnough (eventData.delta.y);
            if (horizontally || vertically)
            {
                // Weak frames are dropped entirely, so slow drift does not steer the step.
                dragSum += eventData.delta;
            }
        }

        private bool IsDragAxisEnough (float axisDrag)
        {
            if (Mathf.Abs (axisDrag) > dragResistance)
            {
                return true;
            }
            return false;
        }

        private void OnValidate ()
        {
        }
    }
}
