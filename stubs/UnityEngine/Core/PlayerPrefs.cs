// Stand-in for the Unity engine: PlayerPrefs, kept in PlayerPrefs.json in Application.persistentDataPath (written on each change).
using System.IO;
using Newtonsoft.Json.Linq;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        private const string FileName = "PlayerPrefs.json";

        private static string loadedFrom;
        private static JObject values;

        // Re-read whenever persistentDataPath points somewhere else.
        private static JObject Values
        {
            get
            {
                string file = Path.Combine(Application.persistentDataPath, FileName);
                if (file != loadedFrom)
                {
                    values = File.Exists(file) ? SerializedFields.Parse(File.ReadAllText(file)) : new JObject();
                    loadedFrom = file;
                }
                return values;
            }
        }

        private static void Set(string key, JToken value)
        {
            Values[key] = value;
            // Unity defers this write until PlayerPrefs.Save or quitting; here the file is
            // rewritten whole on each Set.
            File.WriteAllText(loadedFrom, values.ToString());
        }

        public static bool HasKey(string key)
        {
            return Values.ContainsKey(key);
        }

        public static void SetInt(string key, int value)
        {
            Set(key, value);
        }

        // A key holding another kind of value reads as the default, as in Unity.
        public static int GetInt(string key, int defaultValue = 0)
        {
            return Values.TryGetValue(key, out JToken token) && token.Type == JTokenType.Integer ? (int)token : defaultValue;
        }

        public static void SetFloat(string key, float value)
        {
            Set(key, new JValue((double)value));
        }

        public static float GetFloat(string key, float defaultValue = 0f)
        {
            return Values.TryGetValue(key, out JToken token) && token.Type == JTokenType.Float ? (float)token : defaultValue;
        }

        internal static void Forget()
        {
            loadedFrom = null;
            values = null;
        }
    }
}
