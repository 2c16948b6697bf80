/*
 * Writes the slider value straight into Time.timeScale on every change. The slider's own range
 * limits the scale, and a value of 0 stops time-scaled updates.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Rlcs.Options.UI {
    [RequireComponent(typeof(Slider))]
    public class TimeScaleSlider : MonoBehaviour {
        private Slider slider;

        // Use this for initialization
        private void Awake() {
            slider = GetComponent<Slider>();
            // No initial value is pushed, so Time.timeScale stays unchanged until the slider is
            // first moved.
            slider.onValueChanged.AddListener(ChangeTimeScale);
        }

        private void ChangeTimeScale(float scale) {
            Time.timeScale = scale;
        }
    }
}
