/*
 * Updates Dialogue System Lua variables.
 */
using PixelCrushers.DialogueSystem;

namespace Vellezo.Rlcs.Dialogue.Database
{
    public class DialogueDataWriter
    {
        public void IncrementTipsShown(DialogueDataReader reader)
        {
            int tips = reader.GetTipsShown();
            // Pre-increment stores the read value plus one, so 3 tips shown becomes 4.
            DialogueLua.SetVariable("TipsShown", ++tips);
        }

        public void SetHelpStressHighlighted()
        {
            DialogueLua.SetVariable("Help.Stress.Highlighted", true);
        }
    }
}
