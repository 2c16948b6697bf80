/*
 * Moves the Dialogue System's save data into and out of a SavedGame through its
 * PersistentDataManager, and resets the dialogue database for a new game.
 */
using PixelCrushers.DialogueSystem;
using Vellezo.Rlcs.Management.Persistence.Data;

namespace Vellezo.Rlcs.Management.Persistence
{
    /// <summary>
    /// Keeps the Dialogue System's variables in the saved game.
    /// </summary>
    public class DialogueDataWrapper : IDialogueDataWrapper
    {
        public void Save(SavedGame savedGame)
        {
            savedGame.DialogueData = PersistentDataManager.GetSaveData();
        }

        public void Load(SavedGame savedGame)
        {
            PersistentDataManager.ApplySaveData(savedGame.DialogueData);
        }

        public void Reset()
        {
            // Called from GameManager.Reset when the game goes back to its starting state.
            DialogueManager.ResetDatabase();
        }
    }
}
