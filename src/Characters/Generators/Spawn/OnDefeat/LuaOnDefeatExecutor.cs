/*
 * An on-defeat action that stores a Lua string and passes it to the Pixel Crushers Dialogue System
 * Lua runner every time Execute is called.
 */
using UnityEngine;

namespace Vellezo.Rlcs.Characters.Generators.Spawn.OnDefeat
{
    public class LuaOnDefeatExecutor : IOnDefeatExecutor
    {
        private string luaCode;
        public LuaOnDefeatExecutor(string luaCode)
        {
            this.luaCode = luaCode;
        }

        public void Execute()
        {
            PixelCrushers.DialogueSystem.Lua.Run(luaCode);
        }
    }
}
