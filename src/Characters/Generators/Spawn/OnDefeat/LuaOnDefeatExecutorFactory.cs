/*
 * A ScriptableObject asset, creatable from the editor's Create menu, that holds Lua code set in
 * the inspector. Every MakeOnDefeatExecutor call returns a new LuaOnDefeatExecutor built from that
 * code.
 */
using UnityEngine;

namespace Vellezo.Rlcs.Characters.Generators.Spawn.OnDefeat
{
    [CreateAssetMenu(fileName = "LuaOnDefeatExecutorFactory", menuName = "Rlcs/Character/OnDefeatExecutor/Factory")]
    public class LuaOnDefeatExecutorFactory : OnDefeatExecutorFactory
    {
        [SerializeField]
        private string luaCode;

        public override IOnDefeatExecutor MakeOnDefeatExecutor()
        {
            return new LuaOnDefeatExecutor(luaCode);
        }

        private void OnValidate()
        {
        }
    }
}
