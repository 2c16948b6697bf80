/*
 * A sequencer command that shows a check result on the main dialogue panel. The first parameter
 * chooses the success or failure displayer, and the second is the text passed to it. A missing
 * first parameter reads as "none".
 */
using Vellezo.Rlcs.Dialogue;
using UnityEngine;

namespace PixelCrushers.DialogueSystem.SequencerCommands {
    public class SequencerCommandCheckOutcome : SequencerCommand {
        public const string PARAM_SUCCESS = "success";
        public const string PARAM_FAILURE = "failure";
        public const string PARAM_NONE = "none";

        public void Start() {
            var dialoguePanel = GameObject.FindGameObjectWithTag("MainDialogue").GetComponent<MainDialoguePanel>();
            var successDisplayer = dialoguePanel.SuccessDisplayer;
            var failureDisplayer = dialoguePanel.FailureDisplayer;

            string checkOutcome = GetParameter(0, PARAM_NONE);
            // The comparison is exact and case-sensitive. Any value other than "success" or
            // "failure", including "none", shows nothing, and Stop is still called.
            switch (checkOutcome) {
                case PARAM_SUCCESS: {
                    successDisplayer.Show(GetParameter(1));
                    break;
                }
                case PARAM_FAILURE: {
                    failureDisplayer.Show(GetParameter(1));
                    break;
                }

                default: break;
            }

            Stop();
        }

    }
}
