/*
 * Starts this component's music clip when enabled, or stops any music when no clip is set. It
 * works through the locator's music player, which must already be provided.
 */
using UnityEngine;

namespace Vellezo.Rlcs.Audio {
    public class MusicLauncher : MonoBehaviour {

        [SerializeField]
        [Tooltip("The music clip to play when the component is enabled. If left blank, this launcher will just stop whatemer music is currently playing")]
        private AudioClip musicClip = null;

        [SerializeField]
        [Tooltip("Stops the music when the component is disabled")]
        private bool interruptOnDisable = false;

        private void OnEnable() {
            if (musicClip != null) {
                AudioPlayerLocator.MusicPlayer.Play(musicClip);
            }
            else {
                AudioPlayerLocator.MusicPlayer.Stop();
            }
        }

        private void OnDisable() {
            // With AudioPlayer, Stop(musicClip) acts only if this clip is still playing, so music
            // started elsewhere is left alone.
            if (interruptOnDisable && musicClip != null) {
                AudioPlayerLocator.MusicPlayer.Stop(musicClip);
            }
        }
    }
}
