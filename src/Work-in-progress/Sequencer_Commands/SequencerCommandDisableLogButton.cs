/*
 * A sequencer command that hides the log button on the main dialogue panel and then finishes
 * immediately.
 */
using UnityEngine;
using Vellezo.Rlcs.Dialogue;

namespace PixelCrushers.DialogueSystem.SequencerCommands {
    public class SequencerCommandDisableLogButton : SequencerCommand {
        // @Sequence: DisableLogButton()

        public void Start() {
            var dialoguePanel = GameObject.FindGameObjectWithTag("MainDialogue").GetComponent<MainDialoguePanel>();
            var logButton = dialoguePanel.OpenLogButtonShowController;
            logButton.Hide();
            Stop();
        }
    }
}
