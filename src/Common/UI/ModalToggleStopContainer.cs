/*
 * Holds the do-not-show-again toggle for a confirm modal. The modal can show or hide this
 * container and read whether the toggle is on.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Rlcs.Common.UI
{
    public class ModalToggleStopContainer : MonoBehaviour
    {
        [SerializeField, Tooltip("Contains the toggle used to stop showing the confirm anymore")]
        private Toggle tglStop = default;

        public void ShowContainer(bool enable)
        {
            gameObject.SetActive(enable);
        }

        public bool IsStopRequested()
        {
            return tglStop.isOn;
        }

        #region Enforce values
        private void OnValidate()
        {
        }
        #endregion
    }
}
