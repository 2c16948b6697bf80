// Stand-in for Pixel Crushers' Dialogue System: the base of sequencer commands.
using UnityEngine;

namespace PixelCrushers.DialogueSystem.SequencerCommands
{
    // Subclasses are named SequencerCommand<Name> and do their work in Start (run by the frame loop).
    public abstract class SequencerCommand : MonoBehaviour
    {
        private bool stopped;

        public Sequencer sequencer { get; private set; }

        protected string[] parameters { get; private set; } = new string[0];

        internal void Initialize(Sequencer owner, string[] commandParameters)
        {
            sequencer = owner;
            parameters = commandParameters ?? new string[0];
        }

        protected string GetParameter(int i, string defaultValue = null)
        {
            return i >= 0 && i < parameters.Length ? parameters[i] : defaultValue;
        }

        // Ends the command: it is destroyed, and the sequencer goes once its last command has stopped.
        protected void Stop()
        {
            if (stopped)
            {
                return;
            }
            stopped = true;
            if (sequencer != null)
            {
                sequencer.OnCommandStopped(this);
            }
            Destroy(this);
        }
    }
}
