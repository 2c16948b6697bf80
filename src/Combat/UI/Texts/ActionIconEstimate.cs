/*
 * Shows an estimate as a colored icon beside a title text. The icon's color is blended between two
 * inspector-set colors according to the estimate.
 */
using Vellezo.Rlcs.Common.UI;
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Rlcs.Combat.UI.Texts
{
    public class ActionIconEstimate : ActionEstimate
    {
        [SerializeField]
        private Text txtEstimateTitle;

        [SerializeField]
        private Image estimateIcon;

        [SerializeField]
        [Tooltip("This color will represent a 100% chance of success")]
        private Color certainSuccess;

        [SerializeField]
        [Tooltip("This color will represent a 0% chance of success")]
        private Color certainFailure;

        public override void InitTitle(string title)
        {
            txtEstimateTitle.text = title;
        }

        public override void SetEstimate(float estimate)
        {
            // Color.Lerp clamps t to 0..1, so 0.25 gives a color a quarter of the way from
            // certainFailure to certainSuccess, and 1.5 gives exactly certainSuccess.
            estimateIcon.color = Color.Lerp(certainFailure, certainSuccess, estimate);
        }
    }
}
