/*
 * Uses a slider as a two-state fullscreen switch. It starts at the end matching the current screen
 * mode and forwards later changes to a FullscreenSetter.
 */
using Vellezo.Rlcs.Common.Graphics;
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Rlcs.Common.UI
{
    /// <summary>
    /// Special slider that acts like a toggle
    /// </summary>
    [RequireComponent(typeof(Slider))]
    public class FullscreenSlider : MonoBehaviour
    {
        [SerializeField]
        private FullscreenSetter fullscreenSetter = default;

        private Slider sldFullScreen = default;

        private void Awake()
        {
            sldFullScreen = GetComponent<Slider>();
        }

        private void Start()
        {
            if(Screen.fullScreen)
            {
                sldFullScreen.value = sldFullScreen.maxValue;
            }
            else
            {
                sldFullScreen.value = sldFullScreen.minValue;
            }

            // Registered after the initial value is set, so that setting it does not trigger
            // SetScreenMode.
            sldFullScreen.onValueChanged.AddListener(SettingChanged);
        }

        private void SettingChanged(float value)
        {
            // Only the maximum value means fullscreen. Any other position selects windowed.
            fullscreenSetter.SetScreenMode(value == sldFullScreen.maxValue);
        }
    }
}
