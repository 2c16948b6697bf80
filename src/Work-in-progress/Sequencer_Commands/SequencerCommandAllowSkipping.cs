/*
 * A sequencer command that enables the skip button on the main dialogue panel, found by the
 * "MainDialogue" tag, and then finishes immediately.
 */
using Vellezo.Rlcs.Dialogue;
using UnityEngine;

namespace PixelCrushers.DialogueSystem.SequencerCommands {
    public class SequencerCommandAllowSkipping : SequencerCommand {

        public void Start() {
            var dialoguePanel = GameObject.FindGameObjectWithTag("MainDialogue").GetComponent<MainDialoguePanel>();
            dialoguePanel.SkipDialogueButton.EnableSkip();
            Stop();
        }

    }
}
