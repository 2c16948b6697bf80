// Stand-in for the Unity engine: Toggle, a UI check box; a change of isOn raises onValueChanged. In a ToggleGroup,
// turning it on turns the others off, and the one on stays on (the event is raised all the same).
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Toggle : Selectable, IPointerClickHandler
    {
        [Serializable]
        public class ToggleEvent : UnityEvent<bool>
        {
        }

        public ToggleEvent onValueChanged = new ToggleEvent();

        [SerializeField]
        private bool m_IsOn;

        [SerializeField]
        private ToggleGroup m_Group;

        public bool isOn
        {
            get => m_IsOn;
            set
            {
                if (m_IsOn != value)
                {
                    m_IsOn = value;
                    if (m_Group != null && m_Group.live && live && (value || !m_Group.AnyTogglesOn()))
                    {
                        m_IsOn = true;
                        m_Group.NotifyToggleOn(this);
                    }
                    onValueChanged.Invoke(m_IsOn);
                }
            }
        }

        private void OnEnable()
        {
            if (m_Group != null)
            {
                m_Group.toggles.Add(this);
            }
        }

        private void OnDisable()
        {
            if (m_Group != null)
            {
                m_Group.toggles.Remove(this);
            }
        }

        // A left click on an active, interactable toggle flips it.
        public void OnPointerClick(PointerEventData eventData)
        {
            if (eventData.button == PointerEventData.InputButton.Left && enabled && gameObject.activeInHierarchy && IsInteractable())
            {
                isOn = !isOn;
            }
        }
    }
}
