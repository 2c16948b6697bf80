/*
 * Keeps each confirm's don't-ask-again flag as a PlayerPrefs int, keyed by the option name: 1 when
 * stopped and 0 when enabled. A null or empty name means there is no option, so writes are skipped
 * and the confirm counts as never stopped.
 */
using UnityEngine;

namespace Vellezo.Rlcs.Common.Confirms
{
    /// <summary>
    /// Keeps the "don't ask again" option of each confirm in the PlayerPrefs, under the option name
    /// </summary>
    public class PrefConfirmOptionWrapper : IConfirmOptionWrapper
    {
        public void EnableConfirm(string stopOptionName)
        {
            if (!IsNullOptionName(stopOptionName))
            {
                PlayerPrefs.SetInt(stopOptionName, 0);
            }
        }

        public void StopConfirm(string stopOptionName)
        {
            if (!IsNullOptionName(stopOptionName))
            {
                PlayerPrefs.SetInt(stopOptionName, 1);
            }
        }

        public bool IsConfirmStopped(string stopOptionName)
        {
            // A key that was never written reads as 0, which means not stopped. Any non-zero value
            // counts as stopped.
            return !IsNullOptionName(stopOptionName) && PlayerPrefs.GetInt(stopOptionName, 0) != 0;
        }

        public bool IsNullOptionName(string stopOptionName)
        {
            return string.IsNullOrEmpty(stopOptionName);
        }
    }
}
