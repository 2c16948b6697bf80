// Stand-in for the Unity engine: Button, a UI button; a click invokes onClick.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Button : Selectable, IPointerClickHandler
    {
        [Serializable]
        public class ButtonClickedEvent : UnityEvent
        {
        }

        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        // A left click on an active, interactable button invokes onClick.
        public void OnPointerClick(PointerEventData eventData)
        {
            if (eventData.button == PointerEventData.InputButton.Left && enabled && gameObject.activeInHierarchy && IsInteractable())
            {
                onClick.Invoke();
            }
        }
    }
}
