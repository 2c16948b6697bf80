// Stand-in for the Unity engine: PersistentCall, a listener saved with its event (an inspector binding).
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine.Events
{
    [Serializable]
    public class PersistentCall
    {
        // The object whose public method is called (a GameObject: the first of its components that has it),
        // the method's name, and an optional fixed argument in text; without one, the event's arguments are passed.
        public Object target;
        public string methodName;
        public string argument;

        internal void Invoke(object[] eventArgs)
        {
            int arity = argument != null ? 1 : eventArgs.Length;
            object receiver = target;
            MethodInfo method = Find(target, arity);
            if (method == null && target is GameObject gameObject)
            {
                receiver = gameObject.GetComponentsInChildren<Component>(true)
                    .FirstOrDefault(c => c.gameObject == gameObject && Find(c, arity) != null);
                method = Find(receiver, arity);
            }
            if (method == null)
            {
                throw new MissingMethodException(target?.GetType().Name, methodName);
            }
            ParameterInfo[] parameters = method.GetParameters();
            object[] args = argument == null || parameters.Length == 0 ? eventArgs.Take(parameters.Length).ToArray()
                : new[] { Convert(argument, parameters[0].ParameterType) };
            method.Invoke(receiver, args);
        }

        private MethodInfo Find(object receiver, int arity)
        {
            return receiver?.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance)
                .Where(m => m.Name == methodName && m.GetParameters().Length <= arity)
                .OrderByDescending(m => m.GetParameters().Length)
                .FirstOrDefault();
        }

        private static object Convert(string text, Type type)
        {
            return type.IsEnum ? Enum.Parse(type, text) : System.Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
        }
    }
}
