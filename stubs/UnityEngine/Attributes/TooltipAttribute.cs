// Stand-in for the Unity engine: TooltipAttribute, an inspector hint (metadata only).
namespace UnityEngine
{
    /// <summary>
    /// Unlike Unity's, there is no field-only AttributeUsage here.
    /// </summary>
    public class TooltipAttribute : PropertyAttribute
    {
        public readonly string tooltip;

        public TooltipAttribute(string tooltip)
        {
            this.tooltip = tooltip;
        }
    }
}
