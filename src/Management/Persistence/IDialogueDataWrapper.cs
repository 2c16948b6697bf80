/*
 * Writes dialogue state into a SavedGame, reads it back from one, or resets it.
 */
using Vellezo.Rlcs.Management.Persistence.Data;

namespace Vellezo.Rlcs.Management.Persistence
{
    public interface IDialogueDataWrapper
    {
        void Save(SavedGame savedGame);
        void Load(SavedGame savedGame);
        void Reset();
    }
}
