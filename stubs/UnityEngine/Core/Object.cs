// Stand-in for the Unity engine: Object, the base of everything the engine owns (name, id, fake null, Instantiate, Destroy).
using System;
using System.Threading;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        private static int lastInstanceId;
        private readonly int instanceId = Interlocked.Increment(ref lastInstanceId);
        private string objectName = "";

        // Set when the engine has really destroyed the object: from then on it compares equal to null.
        internal bool isDestroyed;

        public string name
        {
            get => NameHolder.objectName;
            set => NameHolder.objectName = value;
        }

        // A component shares its GameObject's name.
        internal virtual Object NameHolder => this;

        public int GetInstanceID()
        {
            return instanceId;
        }

        internal static bool IsDead(Object obj)
        {
            return ReferenceEquals(obj, null) || obj.isDestroyed;
        }

        public static bool operator ==(Object a, Object b)
        {
            bool aDead = IsDead(a);
            bool bDead = IsDead(b);
            return aDead || bDead ? aDead && bDead : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static implicit operator bool(Object obj)
        {
            return !IsDead(obj);
        }

        public override bool Equals(object other)
        {
            return other is Object obj ? this == obj : other == null && isDestroyed;
        }

        public override int GetHashCode()
        {
            return instanceId;
        }

        public override string ToString()
        {
            return name + " (" + GetType().FullName + ")";
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return ObjectCloner.Clone(original, null, false);
        }

        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            return ObjectCloner.Clone(original, parent, false);
        }

        public static T Instantiate<T>(T original, Transform parent, bool instantiateInWorldSpace) where T : Object
        {
            return ObjectCloner.Clone(original, parent, instantiateInWorldSpace);
        }

        // As in Unity, the object goes at the end of the current frame (Host.Step).
        public static void Destroy(Object obj)
        {
            if (!IsDead(obj))
            {
                Host.ScheduleDestroy(obj);
            }
        }

        public static void DontDestroyOnLoad(Object target)
        {
            SceneManager.KeepOnLoad(target);
        }
    }
}
