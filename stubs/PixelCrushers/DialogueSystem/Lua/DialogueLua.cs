// Stand-in for Pixel Crushers' Dialogue System: dialogue variables, kept in the Lua table Variable.
using MoonSharp.Interpreter;

namespace PixelCrushers.DialogueSystem
{
    public static class DialogueLua
    {
        // Variable["name"] in Lua; an unset variable is nil.
        public static Lua.Result GetVariable(string variable)
        {
            return new Lua.Result(string.IsNullOrEmpty(variable) ? DynValue.Nil : Lua.VariableTable.Get(variable));
        }

        public static void SetVariable(string variable, object value)
        {
            if (!string.IsNullOrEmpty(variable))
            {
                Lua.VariableTable.Set(variable, DynValue.FromObject(Lua.Environment, value));
            }
        }
    }
}
