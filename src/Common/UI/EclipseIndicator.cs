/*
 * Slides an eclipsing image horizontally to show an estimate, from x 0 for certain failure to the
 * image's own width for certain success.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Rlcs.Common.UI
{
    /// <summary>
    /// An estimate indicator that has an eclipser that moves to the left or right depending on a factor 
    /// </summary>
    public class EclipseIndicator : MonoBehaviour
    {
        [SerializeField, Tooltip("Image that will eclipse the indicator")]
        private Image estimateEclipser = default;

        [SerializeField, Tooltip("Non-zero values smaller than this one, will be represented on the indicator as if they where equal to it. This is so that they are not represented as if they were 0.")]
        private float minimumNonZeroDisplay = default;

        private float certainFailurePos;
        private float certainSuccessPos;

        public void SetIndicator(float estimate)
        {
            // Only positive values below the minimum are raised, so 0 stays at the failure
            // position.
            if (estimate < minimumNonZeroDisplay && estimate > 0)
            {
                estimate = minimumNonZeroDisplay;
            }

            // Mathf.Lerp clamps the estimate to 0..1. With a width of 200, an estimate of 0.25
            // places the eclipser at x 50.
            float newX = Mathf.Lerp(certainFailurePos, certainSuccessPos, estimate);

            estimateEclipser.rectTransform.anchoredPosition = new Vector2(newX, estimateEclipser.rectTransform.anchoredPosition.y);

        }

        #region Awake
        private void Awake()
        {
            certainFailurePos = 0;
            // Uses the width measured at Awake, so later resizing of the eclipser does not change
            // the range.
            certainSuccessPos = estimateEclipser.rectTransform.rect.width;
        }
        #endregion

        #region Enforce values
        private void OnValidate()
        {
        }
        #endregion
    }
}
