/*
 * Converts doubles passed in from Lua into Unity's int and float types.
 */
namespace Vellezo.Rlcs.Characters.LuaFunctions.Utils
{
    internal static class LuaUtils
    {
        public static int IntegerValue(double val)
        {
            // Convert.ToInt32 rounds to the nearest integer, with halves going to the even one:
            // 2.5 gives 2 and 3.5 gives 4. Values outside the int range throw OverflowException.
            return System.Convert.ToInt32(val);
        }

        public static float FloatValue(double val)
        {
            // A plain cast that can lose precision on large or very precise values.
            return (float)val;
        }
    }
}
