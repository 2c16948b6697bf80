/*
 * Shows a 0 to 1 estimate as the fill amount of an image. Near-zero and near-certain values are
 * nudged so they stay visibly distinct from 0 and 1.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Rlcs.Common.UI
{
    /// <summary>
    /// CircleIndicator works with an image that has circle progress. Like a clock.
    /// </summary>
    public class CircleIndicator : MonoBehaviour
    {
        [SerializeField, Tooltip("Image that will represent the indicator. It's called sword just because originally it was a sword.")]
        private Image estimateSword = default;

        [SerializeField, Tooltip("Non-zero values smaller than this one, will be represented on the indicator as if they where equal to it. This is so that they are not represented as if they were 0.")]
        private float minimumNonZeroDisplay = default;

        [SerializeField, Tooltip("Non-certain (non 100%) values higher than this one, will be represented on the indicator as if they where equal to it. This is so that they are not represented as if they were certain.")]
        private float maximumNonCertainDisplay = default;

        /// <summary>
        /// Exactly 0 and exactly 1 pass through unchanged. With a minimum of 0.05 and a maximum of
        /// 0.95, 0.01 shows as 0.05 and 0.99 shows as 0.95. If the minimum exceeds the maximum, the
        /// first branch wins.
        /// </summary>
        public void SetIndicator(float estimate)
        {
            if (estimate < minimumNonZeroDisplay && estimate > 0)
            {
                estimate = minimumNonZeroDisplay;
            }
            else if (estimate > maximumNonCertainDisplay && estimate < 1)
            {
                estimate = maximumNonCertainDisplay;
            }

            estimateSword.fillAmount = estimate;
        }

        #region Enforce Values
        private void OnValidate()
        {
        }
        #endregion
    }
}
