// Stand-in for Pixel Crushers' Dialogue System: localises the UI Text on its object from a TextTable.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace PixelCrushers
{
    public class LocalizeUI : MonoBehaviour
    {
        private static readonly List<LocalizeUI> enabledInstances = new List<LocalizeUI>();

        public TextTable textTable;

        // When empty, the Text's own text is taken as the field name.
        public string fieldName;

        private bool started;

        static LocalizeUI()
        {
            Host.Resetting += enabledInstances.Clear;
        }

        public void SetFieldName(string newFieldName)
        {
            fieldName = newFieldName;
        }

        // Writes the field's text, in the current language, into the Text on this object.
        public void UpdateText()
        {
            Text text = GetComponent<Text>();
            if (text == null)
            {
                Debug.LogWarning("Dialogue System: LocalizeUI on '" + name + "' has no Text to localise.");
                return;
            }
            if (string.IsNullOrEmpty(fieldName))
            {
                fieldName = text.text;
            }
            if (textTable == null)
            {
                Debug.LogWarning("Dialogue System: LocalizeUI on '" + name + "' has no text table.");
                return;
            }
            text.text = textTable.GetFieldTextForLanguage(fieldName, DialogueSystem.Localization.Language);
        }

        internal static void UpdateAll()
        {
            foreach (LocalizeUI localizeUI in enabledInstances.ToArray())
            {
                localizeUI.UpdateText();
            }
        }

        private void Start()
        {
            started = true;
            UpdateText();
        }

        // Catches up with a language change made while disabled.
        private void OnEnable()
        {
            enabledInstances.Add(this);
            if (started)
            {
                UpdateText();
            }
        }

        private void OnDisable()
        {
            enabledInstances.Remove(this);
        }
    }
}
