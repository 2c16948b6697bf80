// Stand-in for Pixel Crushers' Dialogue System: the text table asset used for localisation.
using System.Collections.Generic;
using UnityEngine;

namespace PixelCrushers
{
    // Filled from a JSON asset:
    // { "languages": ["en", "it"], "fields": [ { "name": "Key", "texts": ["Hello", "Ciao"] } ] }
    public class TextTable : ScriptableObject
    {
        [SerializeField]
        private List<string> languages = new List<string>();

        [SerializeField]
        private List<TextTableField> fields = new List<TextTableField>();

        private Dictionary<string, TextTableField> fieldsByName;
        private int indexedCount = -1;

        // The field's text in the language; else its first language's text; else the field name.
        public string GetFieldTextForLanguage(string fieldName, string language)
        {
            TextTableField field = FindField(fieldName);
            if (field == null || field.texts == null || field.texts.Count == 0)
            {
                return fieldName;
            }
            int index = languages.IndexOf(language ?? string.Empty);
            string text = index >= 0 && index < field.texts.Count ? field.texts[index] : null;
            if (string.IsNullOrEmpty(text))
            {
                text = field.texts[0];
            }
            return string.IsNullOrEmpty(text) ? fieldName : text;
        }

        private TextTableField FindField(string fieldName)
        {
            if (fieldName == null || fields == null)
            {
                return null;
            }
            if (fieldsByName == null || indexedCount != fields.Count)
            {
                fieldsByName = new Dictionary<string, TextTableField>();
                foreach (TextTableField field in fields)
                {
                    if (field != null && field.name != null && !fieldsByName.ContainsKey(field.name))
                    {
                        fieldsByName.Add(field.name, field);
                    }
                }
                indexedCount = fields.Count;
            }
            TextTableField found;
            return fieldsByName.TryGetValue(fieldName, out found) ? found : null;
        }
    }
}
