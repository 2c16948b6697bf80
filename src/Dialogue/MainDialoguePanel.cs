/*
 * Holds inspector references to the parts of the main dialogue UI that sequencer commands drive,
 * so code that finds this panel can reach the skip button, the success and failure displays, and
 * the show control of the log button.
 */
using UnityEngine;

namespace Vellezo.Rlcs.Dialogue
{
    /// <summary>
    /// The main dialogue UI (tagged "MainDialogue"): the parts of it that the sequencer commands drive.
    /// </summary>
    public class MainDialoguePanel : MonoBehaviour
    {
        [SerializeField]
        private SkipDialogueButton skipDialogueButton;

        [SerializeField, Tooltip("Shows the successful outcome of a check")]
        private OutcomeDisplayer successDisplayer;

        [SerializeField, Tooltip("Shows the failed outcome of a check")]
        private OutcomeDisplayer failureDisplayer;

        [SerializeField, Tooltip("Shows and hides the button that opens the conversation log")]
        private ShowController openLogButtonShowController;

        /// <summary>
        /// These are read-only getters, so the references are set in the inspector and code cannot
        /// replace them.
        /// </summary>
        public SkipDialogueButton SkipDialogueButton => skipDialogueButton;
        public OutcomeDisplayer SuccessDisplayer => successDisplayer;
        public OutcomeDisplayer FailureDisplayer => failureDisplayer;
        public ShowController OpenLogButtonShowController => openLogButtonShowController;
    }
}
