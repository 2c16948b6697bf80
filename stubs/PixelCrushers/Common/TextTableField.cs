// Stand-in for Pixel Crushers' Dialogue System: one row of a TextTable.
using System;
using System.Collections.Generic;

namespace PixelCrushers
{
    [Serializable]
    public class TextTableField
    {
        public string name;

        // One text per language, in the order of TextTable's languages.
        public List<string> texts = new List<string>();
    }
}
