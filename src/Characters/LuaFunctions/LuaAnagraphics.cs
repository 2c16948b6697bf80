/*
 * Binds the Lua function PlayerName to return the inherited player's CharName, only while this
 * component is enabled.
 */
using PixelCrushers.DialogueSystem;

namespace Vellezo.Rlcs.Characters.LuaFunctions
{
    class LuaAnagraphics : LuaPlayerFunctions
    {
        void OnEnable()
        {
            Lua.RegisterFunction("PlayerName",this, SymbolExtensions.GetMethodInfo(() => GetPlayerName()));
        }
        void OnDisable()
        {
            Lua.UnregisterFunction("PlayerName");
        }
        string GetPlayerName()
        {
            return player.CharName;
        }
    }
}
