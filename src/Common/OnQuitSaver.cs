using Vellezo.Rlcs.Management;
using Vellezo.Rlcs.Management.Persistence;
using System;
using UnityEngine;

namespace Vellezo.Rlcs.Common
{
    //Saves the game when going from the scene
    public class OnQuitSaver : MonoBehaviour
    {
        private bool quittingOnError;
        public bool CanSaveNow { get; set; }

        #region Awake & OnDestroy
        private void Awake()
        {
            quittingOnError = false;
            CanSaveNow = true;
            // LogHandler's event is static, so it must be unsubscribed in OnDestroy or it keeps
            // calling a destroyed component.
            LogHandler.BeforeQuittingOnError += LogHandler_BeforeQuittingOnError;
        }

        private void OnDestroy()
        {
            LogHandler.BeforeQuittingOnError -= LogHandler_BeforeQuittingOnError;
        }

        private void LogHandler_BeforeQuittingOnError(object sender, EventArgs e)
        {
            quittingOnError = true;
        }
        #endregion

        /// <summary>
        /// No save happens when an error forced the quit or when CanSaveNow is false.
        /// </summary>
        private void OnApplicationQuit()
        {
            //This only acts when the scene is active since it can call back any time the scene manager is unloading
            if(gameObject.activeInHierarchy && !quittingOnError && CanSaveNow)
            {
                GameManagementLocator.GamePersistence.Save();
            }
        }
    }
}
