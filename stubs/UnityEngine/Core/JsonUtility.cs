// Stand-in for the Unity engine: JsonUtility with Unity's rules (see SerializedFields), on Newtonsoft.Json.
using System;
using Newtonsoft.Json;

namespace UnityEngine
{
    public static class JsonUtility
    {
        public static string ToJson(object obj)
        {
            return ToJson(obj, false);
        }

        public static string ToJson(object obj, bool prettyPrint)
        {
            if (obj == null)
            {
                return "";
            }
            return SerializedFields.ToToken(obj, obj.GetType()).ToString(prettyPrint ? Formatting.Indented : Formatting.None);
        }

        public static T FromJson<T>(string json)
        {
            if (SerializedFields.IsObjectReference(typeof(T)))
            {
                throw new ArgumentException("Cannot deserialize JSON to new instances of type '" + typeof(T).Name + ".'");
            }
            object target = SerializedFields.CreatePlain(typeof(T));
            FromJsonOverwrite(json, target);
            return (T)target;
        }

        public static void FromJsonOverwrite(string json, object objectToOverwrite)
        {
            if (string.IsNullOrEmpty(json))
            {
                throw new ArgumentException("JSON parse error: The document is empty.");
            }
            // Reference fields are read from strings through AssetLoader.Resolve, unlike Unity's
            // JsonUtility, which stores them as instance IDs.
            SerializedFields.Overwrite(SerializedFields.Parse(json), objectToOverwrite, AssetLoader.Resolve, false);
        }
    }
}
