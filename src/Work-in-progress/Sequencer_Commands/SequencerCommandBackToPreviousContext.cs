/*
 * A sequencer command that returns the game to its previous context and then finishes.
 */
using Vellezo.Rlcs.Management;

namespace PixelCrushers.DialogueSystem.SequencerCommands {
    public class SequencerCommandBackToPreviousContext : SequencerCommand {
        public void Start() {
            GameManagementLocator.GameContextOverseer.BackToPreviousContext();
            Stop();
        }
    }
}
