using UnityEngine;

namespace Vellezo.Rlcs.Common.SystemAttributes
{
    /// <summary>
    /// Bounds of a RangedFloat field in the inspector
    /// </summary>
    public class MinMaxRangeAttribute : PropertyAttribute
    {
        /// <summary>
        /// Holds the bounds only. Nothing in this attribute clamps a value.
        /// </summary>
        public MinMaxRangeAttribute(float min, float max)
        {
            Min = min;
            Max = max;
        }

        public float Min { get; }
        public float Max { get; }
    }
}
