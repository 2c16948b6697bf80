/*
 * A sequencer command that starts the titles music through the DialogueJukebox on the
 * "MainDialogue" object, then stops immediately.
 */
using Vellezo.Rlcs.Dialogue;
using UnityEngine;

namespace PixelCrushers.DialogueSystem.SequencerCommands
{
    public class SequencerCommandTitlesMusic : SequencerCommand
    {
        public void Start()
        {
            DialogueJukebox music = GameObject.FindGameObjectWithTag("MainDialogue").GetComponent<DialogueJukebox>();
            music.PlayTitlesMusic();
            Stop();
        }
    }
}
