// Stand-in for Pixel Crushers' Dialogue System: the value a Lua chunk or variable yields.
using System.Globalization;
using MoonSharp.Interpreter;

namespace PixelCrushers.DialogueSystem
{
    public static partial class Lua
    {
        /// <summary>
        /// This stub offers only isNil and the as- conversions; the Dialogue System's Lua.Result
        /// also has type tests such as isString, isNumber and isTable, and a table view, asTable.
        /// </summary>
        public struct Result
        {
            private readonly DynValue value;

            internal Result(DynValue value)
            {
                this.value = value == null ? DynValue.Nil : value.ToScalar();
            }

            internal DynValue Value => value ?? DynValue.Nil;

            public bool isNil => Value.IsNil();

            public string asString
            {
                get
                {
                    switch (Value.Type)
                    {
                        case DataType.String: return Value.String;
                        case DataType.Number: return Value.Number.ToString(CultureInfo.InvariantCulture);
                        case DataType.Boolean: return Value.Boolean ? "true" : "false";
                        case DataType.Nil:
                        case DataType.Void: return string.Empty;
                        default: return Value.ToPrintString();
                    }
                }
            }

            // Booleans as they are, numbers true when not zero, strings when "true".
            public bool asBool
            {
                get
                {
                    switch (Value.Type)
                    {
                        case DataType.Boolean: return Value.Boolean;
                        case DataType.Number: return Value.Number != 0d;
                        case DataType.String: return string.Equals(Value.String.Trim(), "true", System.StringComparison.OrdinalIgnoreCase);
                        default: return false;
                    }
                }
            }

            public float asFloat => (float)AsNumber();

            // Truncated towards zero, like a C# cast.
            public int asInt => (int)System.Math.Truncate(AsNumber());

            public string AsString => asString;

            public bool AsBool => asBool;

            public float AsFloat => asFloat;

            public int AsInt => asInt;

            private double AsNumber()
            {
                switch (Value.Type)
                {
                    case DataType.Number: return Value.Number;
                    case DataType.Boolean: return Value.Boolean ? 1d : 0d;
                    case DataType.String:
                        double number;
                        return double.TryParse(Value.String, NumberStyles.Float, CultureInfo.InvariantCulture, out number) ? number : 0d;
                    default: return 0d;
                }
            }

            public override string ToString()
            {
                return asString;
            }
        }
    }
}
