/*
 * Holds the constant tag string MainDialogue, shared as a sequencer tag.
 */
namespace Vellezo.Rlcs.Dialogue.Extentions
{

    public class SequencerTags
    {
        public const string MAIN_DIALOGUE_TAG = "MainDialogue";

    }
}
