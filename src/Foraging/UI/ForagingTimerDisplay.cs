/*
 * Mirrors foraging time on a slider. The slider maximum tracks EffectiveMaxTime and its value
 * tracks RemainingTime, both refreshed through the ForagingData change events.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Rlcs.Foraging.UI
{
    public class ForagingTimerDisplay : MonoBehaviour
    {
        [SerializeField] private Slider timerSlider;
        [SerializeField] private ForagingData foragingData;
        
        private void Awake()
        {
            // The maximum is set before the value, because a Unity Slider clamps its value to the
            // current range.
            SetMaxValue();
            // The initial values are pushed before subscribing, so the slider is correct even if
            // no event fires.
            SetCurrentValue();
            foragingData.EffectiveMaxTimeChanged += ForagingData_EffectiveMaxTimeChanged;
            foragingData.TimeChanged += ForagingData_TimeChanged;
        }

        private void OnDestroy()
        {
            // Unsubscribing on destroy keeps foragingData from calling the handlers of a destroyed
            // component.
            foragingData.EffectiveMaxTimeChanged -= ForagingData_EffectiveMaxTimeChanged;
            foragingData.TimeChanged -= ForagingData_TimeChanged;
        }

        private void ForagingData_EffectiveMaxTimeChanged(object sender, EventArgs e)
        {
            SetMaxValue();
        }

        private void ForagingData_TimeChanged(object sender, EventArgs e)
        {
            SetCurrentValue();
        }

        private void SetMaxValue()
        {
            timerSlider.maxValue = foragingData.EffectiveMaxTime;
        }

        private void SetCurrentValue()
        {
            timerSlider.value = foragingData.RemainingTime;
        }

        private void OnValidate()
        {
            
        }
    }
}
