/*
 * Loads, saves, erases or resets the game and reports whether a save exists. Lull and battle
 * persistence objects are registered and unregistered separately. Decorations are looked up by id.
 */
using Vellezo.Rlcs.Characters.Decorations;
using Vellezo.Rlcs.Management.Persistence.Data;

namespace Vellezo.Rlcs.Management.Persistence
{
    public interface IGamePersistence
    {
        bool HasSavedGame { get; }
        void Load();
        void Save();
        void Erase();
        void CreateSaveStructureIfNotExists();
        void Reset();
        void RegisterLullPersistence(LullPersistence lullPersistence); 
        void RegisterBattlePersistence(BattlePersistence battlePersistence); 
        void UnRegisterLullPersistence(); 
        void UnRegisterBattlePersistence();
        Decoration GetDecoration(string decorationId);
    }
}
