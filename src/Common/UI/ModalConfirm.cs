/*
 * Runs a yes/no dialog. Initialize fills in the question and the button actions, and either button
 * runs its action and then closes the modal. On close, if the stop toggle is on, the option is
 * stopped through the option wrapper before the object is destroyed.
 */
using Vellezo.Rlcs.Common.Confirms;
using Vellezo.Rlcs.Interface.Localization;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Vellezo.Rlcs.Common.UI
{
    /// <summary>
    /// Modal that displays a Confirm/Cancel dialog
    /// </summary>
    public class ModalConfirm : MonoBehaviour
    {
        [SerializeField]
        private Text txtQuestion = default;
        [SerializeField]
        private Button btnYes = default;
        [SerializeField]
        private Button btnNo = default;

        [SerializeField, Tooltip("Contains the toggle used to stop showing the confirm anymore")]
        private ModalToggleStopContainer stopToggleContainer = default;

        private string stopShowingOptionName;
        private IConfirmOptionWrapper confirmOptionHandler;

        #region Initialize
        public void Initialize(ConfirmInitializer initializer)
        {
            stopShowingOptionName = initializer.StopShowingOptionName;
            // A null wrapper is replaced by a NullConfirmOptionWrapper, so later calls on
            // confirmOptionHandler always have an object to call.
            confirmOptionHandler = initializer.StopConfirmOptionWrapper ?? new NullConfirmOptionWrapper();

            SetQuestion(initializer.LocalizedQuestion);
            SetOkAction(initializer.OkAction);
            SetCancelAction(initializer.CancelAction);
            // The stop toggle is shown only when the handler does not treat the option name as its
            // null name.
            stopToggleContainer.ShowContainer(!confirmOptionHandler.IsNullOptionName(stopShowingOptionName));
        }
        #endregion

        #region Changing buttons action
        public void SetOkAction(UnityAction action)
        {
            SetButtonAction(btnYes, action);
        }

        public void SetCancelAction(UnityAction action)
        {
            SetButtonAction(btnNo, action);
        }

        public void SetQuestion(string text)
        {
            txtQuestion.text = text;
        }
        #endregion

        #region Close
        public void Close()
        {
            // Unity's overloaded equality makes a destroyed modal compare equal to null, so a late
            // call on one does nothing.
            if (this != null)
            {
                if (stopToggleContainer.IsStopRequested())
                {
                    confirmOptionHandler.StopConfirm(stopShowingOptionName);
                }
                Destroy(gameObject);
            }
        }
        #endregion

        #region Awake
        private void Awake()
        {
            // Gives the No button a Close listener even if Initialize is never called.
            SetCancelAction(() => { });
        }
        #endregion

        #region On Destroy
        private void OnDestroy()
        {
            btnYes.onClick.RemoveAllListeners();
            btnNo.onClick.RemoveAllListeners();
        }
        #endregion

        #region Setting button actions
        /// <summary>
        /// Existing listeners are removed first. The optional action and then Close are added in
        /// that order, so the action runs before the modal is destroyed. A null action leaves the
        /// button only closing the modal.
        /// </summary>
        private void SetButtonAction(Button btn, UnityAction action)
        {
            btn.onClick.RemoveAllListeners();

            if (action != null)
            {
                btn.onClick.AddListener(action);
            }

            btn.onClick.AddListener(Close);
        }
        #endregion

        #region Enforce values
        private void OnValidate()
        {
        }
        #endregion
    }
}
