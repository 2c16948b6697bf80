// Stand-in for the Unity engine: ScriptableObject, a data asset (created in code or loaded from JSON).
using System;

namespace UnityEngine
{
    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject
        {
            return (T)CreateInstance(typeof(T));
        }

        public static ScriptableObject CreateInstance(Type type)
        {
            ScriptableObject instance = Create(type);
            instance.Enable();
            return instance;
        }

        // A new instance whose serialized fields are set up but that has not had Awake/OnEnable yet.
        internal static ScriptableObject Create(Type type)
        {
            var instance = (ScriptableObject)Activator.CreateInstance(type, true);
            SerializedFields.FillNulls(instance);
            return instance;
        }

        internal void Enable()
        {
            Messages.Send(this, "Awake");
            Messages.Send(this, "OnEnable");
        }
    }
}
