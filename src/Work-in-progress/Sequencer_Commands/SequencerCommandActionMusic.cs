/*
 * A dialogue sequencer command that starts the battle music. It finds the object tagged
 * "MainDialogue", calls its DialogueJukebox, then stops right away.
 */
using Vellezo.Rlcs.Dialogue;
using UnityEngine;

namespace PixelCrushers.DialogueSystem.SequencerCommands
{
    public class SequencerCommandActionMusic : SequencerCommand
    {
        public void Start()
        {
            GameObject mainDialogue = GameObject.FindGameObjectWithTag("MainDialogue");
            DialogueJukebox dialogueJukebox = mainDialogue.GetComponent<DialogueJukebox>();
            dialogueJukebox.PlayBattleMusic();
            Stop();
        }
    }
}
