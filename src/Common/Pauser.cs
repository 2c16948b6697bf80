/*
 * Freezes game time while any Pauser is enabled, using a counter and a saved time scale in static
 * fields shared by every instance.
 */
using UnityEngine;

namespace Vellezo.Rlcs.Common
{
    public class Pauser : MonoBehaviour
    {
        private Object pauserLock = new Object();

        private static float previousTimeScale;
        /// <summary>
        /// Number of currently enabled pausers. With two enabled, disabling one leaves the count at
        /// 1 and time still frozen.
        /// </summary>
        private static int openPausers;

        private void OnEnable()
        {
            lock (pauserLock)
            {
                openPausers++;
                if (openPausers == 1)
                {
                    // Only the first pauser saves the scale, so the value restored later is the
                    // one from before any pause.
                    previousTimeScale = Time.timeScale;
                    Time.timeScale = 0;
                }
            }
        }

        private void OnDisable()
        {
            lock (pauserLock)
            {
                openPausers--;
                if (openPausers == 0)
                {
                    Time.timeScale = previousTimeScale;
                    previousTimeScale = 0;
                }
            }
        }
    }
}
