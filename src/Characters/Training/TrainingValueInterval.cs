using System;
using UnityEngine;

namespace Vellezo.Rlcs.Characters.Training
{
    /// <summary>
    /// Represents an interval in wich trials will have diminishing success chance.
    /// </summary>
    [Serializable]
    public class TrainingValueInterval
    {
        public int ValueLowerBound
        {
            get => valueLowerBound;
            private set => valueLowerBound = value;
        }
        public int ValueUpperBound
        {
            get => valueUpperBound;
            private set => valueUpperBound = value;
        }
        public float ChanceMax
        {
            get => chanceMax;
            private set => chanceMax = value;
        }
        public float ChanceMin
        {
            get => chanceMin;
            private set => chanceMin = value;
        }

        [SerializeField]
        private int valueLowerBound;
        [SerializeField]
        private int valueUpperBound;
        [Space(5f)]
        [SerializeField]
        [Tooltip("Chance of success for Value Lower Bound")]
        [Range(0f, 1f)]
        private float chanceMax;
        [SerializeField]
        [Tooltip("Chance of success for Value Upper Bound")]
        [Range(0f, 1f)]
        private float chanceMin;

        /// <summary>
        /// Returns the chance of success for a trial in this interval.
        /// </summary>
        /// <param name="currentValue">The current value of the skill being gathered.</param>
        /// <returns>Chance of success.</returns>
        public float Probability(int currentValue)
        {
            // Chance falls linearly from ChanceMax at the lower bound to ChanceMin at the upper
            // bound. For example, with bounds 10–20, max 0.8 and min 0.2, a value of 15 gives t =
            // 0.5 and a chance of 0.5. Mathf.Lerp clamps t, so values outside the interval get the
            // end chances. The bounds must differ.
            return Mathf.Lerp(ChanceMax, ChanceMin, (float)(currentValue - ValueLowerBound) / (ValueUpperBound - ValueLowerBound));
        }
    }
}
