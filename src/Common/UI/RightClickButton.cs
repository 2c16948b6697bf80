/*
 * Runs a single stored action on a right click or at the start of any drag. A failing action is
 * logged with its stack trace instead of propagating.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Vellezo.Rlcs.Common.UI
{
    public class RightClickButton : MonoBehaviour, IPointerClickHandler, IPointerDownHandler, IPointerUpHandler, IBeginDragHandler, IEndDragHandler, IDragHandler
    {
        private Action onRightClick;

        public void OnPointerDown(PointerEventData eventData)
        {

        }

        public void OnPointerUp(PointerEventData eventData)
        {

        }

        public void OnPointerClick(PointerEventData pointerEventData)
        {
            if (IsRightClick(pointerEventData))
            {
                PerformRightClick();
            }
        }

        public void OnBeginDrag(PointerEventData eventData)
        {
            // Triggers the action for a drag with any mouse button, not just the right one.
            PerformRightClick();
        }
        /// <summary>
        /// Because this object implements the drag handlers, drags that start here are handled here
        /// instead of passing up to a parent handler such as a ScrollRect.
        /// </summary>
        public void OnDrag(PointerEventData eventData)
        {

        }

        public void OnEndDrag(PointerEventData eventData)
        {

        }

        #region Right Click Methods
        public void SetRightClickAction(Action action)
        {
            // Replaces any earlier action, since only one is kept.
            onRightClick = action;
        }

        private bool IsRightClick(PointerEventData eventData)
        {
            return eventData.button == PointerEventData.InputButton.Right;
        }

        private void PerformRightClick()
        {
            try
            {
                // A null action throws here and is caught below, so it is logged rather than
                // propagated.
                onRightClick(); //Might be null since its get'ted later
            }
            catch (Exception e)
            {
                Debug.LogError("Error while launching right click action in " + name + ": " + e.Message);
                Debug.LogError(e.StackTrace);
            }
        }
        #endregion
    }
}
