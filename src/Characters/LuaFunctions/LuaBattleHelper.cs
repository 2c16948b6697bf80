using PixelCrushers.DialogueSystem;
using UnityEngine;
using Vellezo.Rlcs.Battle;

namespace Vellezo.Rlcs.Characters.LuaFunctions
{
    /// <summary>
    /// Lua functions of the battle phase, called by the battle hub's conversations.
    /// </summary>
    public class LuaBattleHelper : MonoBehaviour
    {
        private BattleBoardChoice boardChoice;

        public void InitBoard(BattleBoardChoice boardChoice)
        {
            this.boardChoice = boardChoice;
        }

        /// <summary>
        /// The function is callable only while the component is enabled. Its Lua name comes from
        /// nameof, so renaming the method renames it for conversations.
        /// </summary>
        void OnEnable()
        {
            Lua.RegisterFunction(nameof(BattleIsOver), this, SymbolExtensions.GetMethodInfo(() => BattleIsOver()));
        }

        void OnDisable()
        {
            Lua.UnregisterFunction(nameof(BattleIsOver));
        }

        /// <summary>
        /// The battle is over: the board offers to end it instead of continuing.
        /// </summary>
        void BattleIsOver()
        {
            // InitBoard must run before conversations call this; otherwise boardChoice is null.
            boardChoice.BattleIsOver = true;
        }
    }
}
