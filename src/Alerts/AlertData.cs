/*
 * Holds one alert's text, the action run when it is closed, and the number of seconds its Continue
 * button stays disabled, where zero means no delay; all values are fixed at construction.
 */
using UnityEngine.Events;

namespace Vellezo.Rlcs.Alerts {
    public class AlertData {
        private string message;
        private UnityAction actionOnClose;
        private float forceDisplayTime;

        public AlertData(string message, UnityAction actionOnClose, float forceDisplayTime) {
            Message = message;
            ActionOnClose = actionOnClose;
            ForceDisplayTime = forceDisplayTime;
        }

        public string Message { get => message; private set => message = value; }
        public UnityAction ActionOnClose { get => actionOnClose; private set => actionOnClose = value; }
        public float ForceDisplayTime { get => forceDisplayTime; private set => forceDisplayTime = value; }
    }
}
