/*
 * Reads named variables from the Dialogue System's Lua environment and converts each to an int or
 * a bool for game code.
 */
using PixelCrushers.DialogueSystem;


namespace Vellezo.Rlcs.Dialogue.Database
{
    public class DialogueDataReader
    {
        public int GetCurrentCampaign()
        {
            // Variable names must match the dialogue database exactly, dots included, since the
            // lookup is by this string.
            return DialogueLua.GetVariable("Campaign").asInt;
        }

        public int GetTipsShown()
        {
            return DialogueLua.GetVariable("TipsShown").asInt;
        }

        public bool GetHelpStressHighlighted()
        {
            return DialogueLua.GetVariable("Help.Stress.Highlighted").asBool;
        }

        //Story Related

        public bool GetSurvivedCarthagoNova()
        {
            // The story and quest getters below all read boolean flags from the dialogue variables
            // in the same way.
            return DialogueLua.GetVariable("Carthago.Nova.Survived").asBool;
        }

        //Main Quest Functionality Related
        public bool GetWonWrestle()
        {
            return DialogueLua.GetVariable("Contest.Wrestle.Won").asBool;
        }

        public bool GetWonRace()
        {
            return DialogueLua.GetVariable("Contest.Race.Won").asBool;
        }

        public bool GetWonJavelin()
        {
            return DialogueLua.GetVariable("Contest.Javelin.Won").asBool;
        }

        public bool GetSavedOctavius()
        {
            return DialogueLua.GetVariable("Silanus.Octavius.Saved").asBool;
        }

        public bool GetSavedVeles()
        {
            return DialogueLua.GetVariable("Campi.Magni.Veles.Saved").asBool;
        }

        public bool GetSavedMarcellus()
        {
            return DialogueLua.GetVariable("Ottolobus.Marcellus.Saved").asBool;
        }
    }
}
