/*
 * Lets the player set a StatSet's attitude with a slider limited to -0.5 to 0.5 and snapped to
 * five steps. LoadStats copies the current attitude into the slider and shows it. AttitudeChange
 * snaps the handle, writes the new value back to the stats and raises SliderChanged with the
 * normalized position. UnloadStats detaches the stats and hides the slider.
 */
using Vellezo.Rlcs.Characters.Stats;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Rlcs.Combat.UI.Sliders
{
    public class AttitudeSlider : MonoBehaviour, IAttitudeSlider
    {
        [SerializeField]
        private Slider slider;

        private StatSet statSet;
        private float lastValue;

        public event EventHandler<float> SliderChanged;

        /// <summary>
        /// for Event Trigger component only.
        /// </summary>
        public void AttitudeChange()
        {
            SnapSlider(slider);
           
           
 
            // The lastValue check skips calls that leave the snapped value unchanged, and nothing
            // is written while no stats are loaded.
            if (statSet != null && lastValue != slider.value)
            {
                this.lastValue = slider.value;
                statSet.Attitude = slider.value;
                // Listeners get the 0 to 1 position, whereas the stats receive the -0.5 to 0.5
                // value.
                SliderChanged?.Invoke(this, slider.normalizedValue);
            }
        }

        public void LoadStats(StatSet statSet)
        {
            this.statSet = statSet;
            slider.value = statSet.Attitude;
            this.lastValue = slider.value;
            
            Show();
        }

        public void UnloadStats()
        {
            this.statSet = null;
            Hide();
        }

        private void Awake()
        {
            slider.minValue = -0.5f;
            slider.maxValue = 0.5f;
            lastValue = slider.value;
        }

        private void Show()
        {
            this.gameObject.SetActive(true);
        }

        private void Hide()
        {
            this.gameObject.SetActive(false);
        }

        private void SnapSlider(Slider slider)
        {
            // Rounds the normalized position to the nearest quarter. For example, a value of 0.1
            // is position 0.6, which snaps to 0.5, so the value becomes 0.
            if (slider.normalizedValue < 0.125f)
            {
                slider.normalizedValue = 0f;
                return;
            }

            if (slider.normalizedValue >= 0.125f && slider.normalizedValue < 0.375f)
            {
                slider.normalizedValue = 0.25f;
                return;
            }


            if (slider.normalizedValue >= 0.375f && slider.normalizedValue < 0.625f)
            {
                slider.normalizedValue = 0.5f;
                return;
            }

            if(slider.normalizedValue >= 0.625f && slider.normalizedValue < 0.875f)
            {
                slider.normalizedValue = 0.75f;
                return;
            }
            else
            {
                slider.normalizedValue = 1f;
                return;
            }
        }
    }
}
