/*
 * Condition asset whose answer comes from a Lua expression typed in the inspector, evaluated with
 * the dialogue library's Lua.IsTrue each time IsMet is called, so it reflects current Lua state.
 */
using PixelCrushers.DialogueSystem;
using UnityEngine;

namespace Vellezo.Rlcs.Lull.Happenings.Conditions
{
    [CreateAssetMenu(fileName = "LuaCondition", menuName = "Rlcs/Happenings/Condition/Lua")]
    public class LuaCondition : Condition
    {
        [SerializeField, Tooltip("Lua code to evaluate for the condition to be true"), TextArea]
        private string luaCondition;

        public override bool IsMet()
        {
            return Lua.IsTrue(luaCondition);
        }

        private void OnValidate()
        {
        }
    }
}
