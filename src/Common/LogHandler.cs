using System;
using UnityEngine;

namespace Vellezo.Rlcs.Common
{
    /// <summary>
    /// Quits the game when an exception is logged, so that a broken game state is not kept.
    /// </summary>
    public class LogHandler : MonoBehaviour
    {
        public static event EventHandler BeforeQuittingOnError;

        private void Application_logMessageReceived(string condition, string stackTrace, LogType type)
        {
            // Only exceptions quit, while errors, assertions and warnings are ignored. Handlers
            // receive null arguments and run before Application.Quit, which has no effect in the
            // editor.
            if (type == LogType.Exception)
            {
                BeforeQuittingOnError?.Invoke(this, null);
                Application.Quit();
            }
        }

        #region Awake & OnDestroy
        private void Awake()
        {
            Application.logMessageReceived += Application_logMessageReceived;
        }

        private void OnDestroy()
        {
            Application.logMessageReceived -= Application_logMessageReceived;
        }
        #endregion
    }
}
