// Stand-in for the Unity engine: Dropdown, a UI list of options; a change of value raises onValueChanged.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Dropdown : Selectable
    {
        [Serializable]
        public class OptionData
        {
            public string text;

            public OptionData(string text)
            {
                this.text = text;
            }
        }

        [Serializable]
        public class DropdownEvent : UnityEvent<int>
        {
        }

        public DropdownEvent onValueChanged = new DropdownEvent();
        public List<OptionData> options = new List<OptionData>();

        [SerializeField]
        private int m_Value;

        // The chosen option's index, kept within the options.
        public int value
        {
            get => m_Value;
            set
            {
                int clamped = Mathf.Clamp(value, 0, Math.Max(0, options.Count - 1));
                if (m_Value != clamped)
                {
                    m_Value = clamped;
                    onValueChanged.Invoke(clamped);
                }
            }
        }

        public void AddOptions(List<string> texts)
        {
            options.AddRange(texts.ConvertAll(text => new OptionData(text)));
        }
    }
}
