/*
 * Writes and reads a whole SavedGame, erases it, reports whether one exists, and can create the
 * save structure.
 */
using Vellezo.Rlcs.Management.Persistence.Data;

namespace Vellezo.Rlcs.Management.Persistence.Serializers
{
    /// <summary>
    /// 
    /// PATTERNS: ADAPTER
    /// </summary>
    public interface IGameSerializer
    {
        bool HasSavedGame { get; }
        void Write(SavedGame gameData);
        SavedGame Read();
        void Erase();
        void CreateSaveStructureIfNotExists();
    }
}
