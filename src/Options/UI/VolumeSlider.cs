/*
 * Links a Slider to an audio player's volume. InitAudioPlayer must run before Start, because Start
 * reads the current volume into the slider and then forwards every later slider change to
 * SetVolume.
 */
using Vellezo.Rlcs.Audio;
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Rlcs.Options.UI {
    [RequireComponent(typeof(Slider))]
    public class VolumeSlider : MonoBehaviour {
        private IAudioPlayer audioPlayer;
        private Slider slider;

        public void InitAudioPlayer(IAudioPlayer audioPlayer) {
            this.audioPlayer = audioPlayer;
        }

        private void Awake() {
            slider = GetComponent<Slider>();
        }

        private void Start() {
            // The value is set before the listener is attached, so the initial read does not call
            // SetVolume.
            slider.value = audioPlayer.GetVolume();
            slider.onValueChanged.AddListener(VolumeChanged);
        }

        private void VolumeChanged(float volume) {
            audioPlayer.SetVolume(volume);
        }
    }
}
