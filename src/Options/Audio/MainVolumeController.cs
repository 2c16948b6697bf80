/*
 * Connects the two volume sliders to their audio players, effects and music, taken from the audio
 * locator. This happens in Awake because each slider's Start reads the volume from its player, and
 * Awake runs before Start for objects loaded together.
 */
using Vellezo.Rlcs.Audio;
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Rlcs.Options.Audio {
    public class MainVolumeController : MonoBehaviour {
#pragma warning disable 649
        [SerializeField, Tooltip("Sound effects volume controller")]
        private UI.VolumeSlider sfxSlider;
        [SerializeField, Tooltip("Music volume controller")]
        private UI.VolumeSlider musicSlider;
#pragma warning restore 649

        private void Awake() {
            sfxSlider.InitAudioPlayer(AudioPlayerLocator.SfxPlayer);
            musicSlider.InitAudioPlayer(AudioPlayerLocator.MusicPlayer);
        }

        void OnValidate() {

        }
    }
}
