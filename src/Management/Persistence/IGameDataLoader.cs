/*
 * Restores game state one section at a time: player, inventory, decorations, turn runner and
 * battle each take their own saved object. Dialogue is the exception and takes the whole SavedGame
 * rather than a section object.
 */
using Vellezo.Rlcs.Management.Persistence.Data;

namespace Vellezo.Rlcs.Management.Persistence
{
    /// <summary>
    /// 
    /// PATTERNS: ADAPTER
    /// </summary>
    public interface IGameDataLoader
    {
        void LoadPlayerData(SavedPlayer playerData);
        void LoadInventoryData(SavedInventory inventoryData);
        void LoadDialogueData(SavedGame gameData);
        void LoadDecorationData(SavedDecorationsCase decorationsData);
        void LoadTurnRunnerData(SavedTurnRunner turnRunnerData);
        void LoadBattleData(SavedBattleData battleData);
    }
}
