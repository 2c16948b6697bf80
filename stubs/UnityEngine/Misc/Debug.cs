// Stand-in for the Unity engine: Debug, the game's log written to the console and told to
// Application.logMessageReceived.
using System;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message)
        {
            // A null message goes on as null here, where Unity logs "Null"; and plain logs carry
            // an empty stack trace, where Unity by default passes one.
            Write(LogType.Log, message?.ToString(), "");
        }

        public static void LogWarning(object message)
        {
            Write(LogType.Warning, message?.ToString(), "");
        }

        public static void LogError(object message)
        {
            Write(LogType.Error, message?.ToString(), "");
        }

        // An exception thrown in a message or coroutine (Host.Report).
        internal static void LogException(Exception exception)
        {
            Write(LogType.Exception, exception.GetType().Name + ": " + exception.Message, exception.StackTrace ?? "");
        }

        private static void Write(LogType type, string message, string stackTrace)
        {
            switch (type)
            {
                case LogType.Log:
                    Console.WriteLine(message);
                    break;
                case LogType.Warning:
                    Console.WriteLine("Warning: " + message);
                    break;
                default:
                    Console.Error.WriteLine("Error: " + message + (stackTrace.Length > 0 ? Environment.NewLine + stackTrace : ""));
                    break;
            }
            Application.Log(message, stackTrace, type);
        }
    }
}
