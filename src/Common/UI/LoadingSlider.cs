/*
 * Wraps a sibling Slider to show loading progress as a normalized value, with a separate text
 * label that can be changed.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Rlcs.Common.UI
{
    /// <summary>
    /// Slider of loading progress that can also optionally provide a sort of label
    /// </summary>
    [RequireComponent(typeof(Slider))]
    public class LoadingSlider : MonoBehaviour
    {
        [SerializeField]
        private Text label = default;

        private Slider slider;

        #region Progress management
        public void SetProgress(float progress)
        {
            // normalizedValue maps 0..1 onto the slider's own min and max, so 0.5 on a 0 to 200
            // slider sets 100.
            slider.normalizedValue = progress;
        }

        public void ResetProgress()
        {
            SetProgress(0f);
        }

        public void ChangeLabelText(string newText)
        {
            label.text = newText;
        }
        #endregion

        #region Assign slider
        private void Awake()
        {
            // Cached in Awake, so SetProgress and ResetProgress need Awake to have run first.
            slider = GetComponent<Slider>();
        }
        #endregion

        #region Enforce values
        private void OnValidate()
        {
        }
        #endregion
    }
}
