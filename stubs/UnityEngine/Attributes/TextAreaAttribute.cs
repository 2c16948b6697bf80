// Stand-in for the Unity engine: TextAreaAttribute, a multi-line inspector text box (metadata only).
namespace UnityEngine
{
    /// <summary>
    /// Unlike Unity's, there is no field-only AttributeUsage here.
    /// </summary>
    public class TextAreaAttribute : PropertyAttribute
    {
        public readonly int minLines;
        public readonly int maxLines;

        public TextAreaAttribute() : this(3, 3)
        {
        }

        public TextAreaAttribute(int minLines, int maxLines)
        {
            this.minLines = minLines;
            this.maxLines = maxLines;
        }
    }
}
