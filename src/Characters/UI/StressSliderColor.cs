/*
 * Picks the fill colour of the stress slider from a stress value by checking the settings'
 * thresholds from highest to lowest.
 */
using Vellezo.Rlcs.Characters.Trackers;
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Rlcs.Characters.UI
{
    /// <summary>
    /// Colours the stress slider by the stress threshold reached.
    /// </summary>
    public class StressSliderColor : MonoBehaviour
    {
        [SerializeField]
        private StressRiskSettings stressSettings;
        [SerializeField, Tooltip("Slider fill that takes the colour")]
        private Image imgFill;

        [Space(10)]
        [SerializeField, Tooltip("Below the lowest threshold")]
        private Color noRiskColor;
        [SerializeField]
        private Color lowColor;
        [SerializeField]
        private Color middleColor;
        [SerializeField]
        private Color highColor;

        public void SignalStressLevel(float stress)
        {
            // The checks run from the high threshold down, and the first one met wins, with each
            // threshold inclusive. Example with thresholds 30, 60 and 90: stress 60 gives the
            // middle colour, 59.9 gives the low colour, and anything under 30 gives the no-risk
            // colour.
            if (stress >= stressSettings.HighThreshold)
            {
                imgFill.color = highColor;
            }
            else if (stress >= stressSettings.MiddleThreshold)
            {
                imgFill.color = middleColor;
            }
            else if (stress >= stressSettings.LowThreshold)
            {
                imgFill.color = lowColor;
            }
            else
            {
                imgFill.color = noRiskColor;
            }
        }

        private void OnValidate()
        {
        }
    }
}
