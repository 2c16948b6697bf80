/*
 * A sequencer command that starts a combat. The first parameter is the combat id and the second
 * names the dialogue passed to the combat loader. It then finishes.
 */
using Vellezo.Rlcs.Management.CombatLoading;

namespace PixelCrushers.DialogueSystem.SequencerCommands
{
    public class SequencerCommandLaunchCombat : SequencerCommand
    {
        public void Start()
        {
            string combatId = GetParameter(0);
            string postDialogue = GetParameter(1);
            CombatLoaderLocator.CombatLoader.LoadCombat(combatId, postDialogue);
            Stop();
        }
    }
}
