using System;
using UnityEngine;
using UnityEngine.UI;
using Eq = Vellezo.Rlcs.Characters.Trackers;
using Vellezo.Rlcs.Common;

namespace Vellezo.Rlcs.Characters.UI
{
    public class SliderStressDisplay : MonoBehaviour
    {
        [SerializeField] private Eq.StressRiskSettings stressSettings;
        [SerializeField] private Slider slider;
        [Tooltip("Activator/deactivator for this GameObject")]
        [SerializeField] private GOActivator goActivator;
        [SerializeField] private StressSliderColor sliderColorSetter;

        [Space(10), Header("Help"), Autohook]
        [SerializeField] private Button btnHelp;
        [SerializeField] private AlertSet helpText;

        private Eq.ActivityTracker activityTracker;

        private void Awake()
        {
            slider.minValue = stressSettings.MinBuildup;
            slider.maxValue = stressSettings.MaxBuildup;

            btnHelp.onClick.AddListener(helpText.DisplayMessages);
        }

        private void Start()
        {
            activityTracker = PlayerLocator.GetPlayer().ActivityTracker;

            RefreshSlider();

            activityTracker.StressChanged += ActivityTracker_StressChanged;
        }

        private void OnDestroy()
        {
            if (activityTracker != null) {
                activityTracker.StressChanged -= ActivityTracker_StressChanged;
            }
        }

        private void ActivityTracker_StressChanged(object sender, EventArgs e)
        {
            RefreshSlider();
        }

        private void SetVisibility(bool visible)
        {
            goActivator.Activate(visible);
        }

        private void RefreshSlider()
        {
            SetVisibility(activityTracker.CurrentStress > slider.minValue);

            slider.value = activityTracker.CurrentStress;
            sliderColorSetter.SignalStressLevel(activityTracker.CurrentStress);
        }

        #region Editor Only

        #if UNITY_EDITOR

        private void OnValidate()
        {
            Autohooker.Validate(this);
        }

        #endif

        #endregion
    }
}
