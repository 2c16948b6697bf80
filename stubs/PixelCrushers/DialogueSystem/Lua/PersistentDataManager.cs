// Stand-in for Pixel Crushers' Dialogue System: saving and restoring the dialogue variables.
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using MoonSharp.Interpreter;

namespace PixelCrushers.DialogueSystem
{
    public static class PersistentDataManager
    {
        // Lua code that sets every string, number and boolean of the Variable table, e.g.
        // Variable["Campaign"]=2; Variable["Help.Stress.Highlighted"]=true;
        public static string GetSaveData()
        {
            // Only the Variable table is saved here; the Dialogue System's save data also records
            // the Actor, Item and Location tables and conversation states.
            var entries = new List<KeyValuePair<string, string>>();
            foreach (TablePair pair in Lua.VariableTable.Pairs)
            {
                string value = ToLiteral(pair.Value);
                if (pair.Key.Type == DataType.String && value != null)
                {
                    entries.Add(new KeyValuePair<string, string>(pair.Key.String, value));
                }
            }
            entries.Sort((a, b) => string.CompareOrdinal(a.Key, b.Key));
            var data = new StringBuilder();
            foreach (KeyValuePair<string, string> entry in entries)
            {
                data.Append("Variable[").Append(Quote(entry.Key)).Append("]=").Append(entry.Value).Append("; ");
            }
            return data.ToString();
        }

        // Replaces all variables with those in the save data.
        public static void ApplySaveData(string saveData)
        {
            Lua.ClearVariables();
            Lua.Run(saveData);
        }

        private static string ToLiteral(DynValue value)
        {
            switch (value.Type)
            {
                case DataType.Boolean: return value.Boolean ? "true" : "false";
                case DataType.String: return Quote(value.String);
                case DataType.Number:
                    double number = value.Number;
                    if (double.IsNaN(number))
                    {
                        return "(0/0)";
                    }
                    if (double.IsInfinity(number))
                    {
                        return number > 0 ? "math.huge" : "-math.huge";
                    }
                    return number.ToString("R", CultureInfo.InvariantCulture);
                default: return null;
            }
        }

        private static string Quote(string text)
        {
            var quoted = new StringBuilder("\"");
            foreach (char c in text)
            {
                if (c == '"' || c == '\\')
                {
                    quoted.Append('\\').Append(c);
                }
                else if (c < ' ')
                {
                    quoted.Append('\\').Append(((int)c).ToString("D3", CultureInfo.InvariantCulture));
                }
                else
                {
                    quoted.Append(c);
                }
            }
            return quoted.Append('"').ToString();
        }
    }
}
