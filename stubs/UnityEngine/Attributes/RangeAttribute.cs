// Stand-in for the Unity engine: RangeAttribute, an inspector slider's bounds (metadata only).
namespace UnityEngine
{
    /// <summary>
    /// Unlike Unity's, there is no field-only AttributeUsage here.
    /// </summary>
    public class RangeAttribute : PropertyAttribute
    {
        public readonly float min;
        public readonly float max;

        public RangeAttribute(float min, float max)
        {
            this.min = min;
            this.max = max;
        }
    }
}
