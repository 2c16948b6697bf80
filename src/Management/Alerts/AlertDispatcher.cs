using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine.Events;

namespace Vellezo.Rlcs.Management.Alerts
{
    /// <summary>
    /// Path for alerts that use on-location source to signal an alert-panel to open.
    /// </summary>
    public static class AlertDispatcher
    {
        /// <summary>
        /// This event is static, so listeners must unsubscribe themselves. The sender is always
        /// null.
        /// </summary>
        public static event EventHandler<AlertEventArgs> MessageDispatched;

        /// <summary>
        /// Dispatch a message.
        /// </summary>
        /// <param name="messagePart"></param>
        public static void Dispatch(IEnumerable<string> messagePart)
        {
            Dispatch(messagePart, null, 0);
        }

        /// <summary>
        /// Dispatch alert with more options.
        /// </summary>
        /// <param name="messageParts"></param>
        /// <param name="actionOnContinue">Action after clicking anywhere on the panel.</param>
        /// <param name="forceDisplayTime">Should float under 0 to be non-existent.</param>
        public static void Dispatch(IEnumerable<string> messageParts, UnityAction actionOnContinue, float forceDisplayTime)
        {
            // Null and empty parts are dropped before joining. If none remain, nothing is
            // dispatched. {"A", "", null, "B"} becomes "A", newline, "B".
            IEnumerator<string> e = messageParts.Where(mp => !string.IsNullOrEmpty(mp)).GetEnumerator();
            if (!e.MoveNext())
            {
                return;
            }
            // The first part seeds the builder, so newlines only go between parts and never lead
            // or trail.
            StringBuilder builder = new StringBuilder(e.Current);
            while (e.MoveNext())
            {
                builder.Append(Environment.NewLine);
                builder.Append(e.Current);
            }
            Dispatch(builder.ToString(), actionOnContinue, forceDisplayTime);
        }

        public static void Dispatch(string message)
        {
            Dispatch(message, null, 0);
        }
        /// <summary>
        /// With no subscriber, the alert is dropped silently.
        /// </summary>
        public static void Dispatch(string message, UnityAction actionOnContinue, float forceDisplayTime = 0)
        {
            MessageDispatched?.Invoke(null, new AlertEventArgs(message, actionOnContinue, forceDisplayTime));
        }
    }

    /// <summary>
    /// Event args for a dispatched alert.
    /// </summary>
    public class AlertEventArgs : EventArgs
    {
        public AlertEventArgs(string message, UnityAction actionOnContinue, float forceDisplayTime)
        {
            Message = message;
            ForceDisplayTime = forceDisplayTime;
            ActionOnContinue = actionOnContinue;
        }
        public string Message { get; private set; }
        public float ForceDisplayTime { get; private set; }
        public UnityAction ActionOnContinue { get; private set; }
    }
}
