// Stand-in for the Unity engine: the Unity messages (Awake, Start, Update, ...), private methods found by reflection.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Messages
    {
        private const BindingFlags Declared =
            BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        private static readonly Dictionary<(Type, string), MethodInfo> cache = new Dictionary<(Type, string), MethodInfo>();

        // The most derived parameterless method of that name, whatever its visibility.
        internal static MethodInfo Find(Type type, string name)
        {
            lock (cache)
            {
                if (!cache.TryGetValue((type, name), out MethodInfo method))
                {
                    for (Type t = type; t != null && method == null; t = t.BaseType)
                    {
                        method = t.GetMethod(name, Declared, null, Type.EmptyTypes, null);
                    }
                    cache[(type, name)] = method;
                }
                return method;
            }
        }

        internal static object Send(Object target, string message)
        {
            MethodInfo method = Find(target.GetType(), message);
            return method == null ? null : Call(target, method);
        }

        // As in Unity, an exception in a message is logged and the frame goes on.
        internal static object Call(object target, MethodInfo method)
        {
            try
            {
                return method.Invoke(target, null);
            }
            catch (TargetInvocationException e)
            {
                Host.Report(e.InnerException ?? e);
                return null;
            }
        }
    }
}
