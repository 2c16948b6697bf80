using System;
using UnityEngine;

namespace Vellezo.Rlcs.Common.Data
{
    /// <summary>
    /// A range of floats, from a minimum to a maximum value
    /// </summary>
    [Serializable]
    public class RangedFloat
    {
        /// <summary>
        /// Both bounds come only from serialized data and default to 0. They are read-only at
        /// runtime.
        /// </summary>
        [SerializeField]
        private float minValue = default;
        [SerializeField]
        private float maxValue = default;

        public float MinValue => minValue;
        public float MaxValue => maxValue;
    }
}
