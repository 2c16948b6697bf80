/*
 * Wraps one AudioSource for playing clips and sound events, optionally stopping the current sound
 * first. It saves volume changes to PlayerPrefs under the name given at construction.
 */
using Vellezo.Rlcs.Rng;
using System;
using UnityEngine;

namespace Vellezo.Rlcs.Audio {
    public class AudioPlayer : IAudioPlayer {
        private AudioSource source = null;
        private string name;
        /// <summary>
        /// Chosen once in the constructor: exclusive players stop the source before each play, and
        /// the others do nothing.
        /// </summary>
        private Action beforePlay;

        public AudioPlayer(AudioSource source, string name, bool exclusive = false) {
            this.source = source;
            this.name = name;
            if (exclusive) {
                beforePlay = () => this.source.Stop();
            }
            else {
                beforePlay = () => { };
            }
        }

        public void Play(AudioEvent audioEvent) {
            beforePlay();
            audioEvent.Play(source, RandomLocator.RandomGenerator);
        }

        public void Play(AudioClip audioClip) {
            // A request for the clip that is already playing is ignored, so repeated calls do not
            // restart it.
            if (IsPlayingClip(audioClip)) {
                return;
            }
            beforePlay();
            source.clip = audioClip;
            source.Play();
        }

        public void Stop(AudioClip audioClip) {
            if (IsPlayingClip(audioClip)) {
                source.Stop();
            }
        }

        public void Stop() {
            if (source.isPlaying) {
                source.Stop();
            }
        }

        public void SetVolume(float volume) {
            source.volume = Mathf.Clamp01(volume);
            // The name serves as the PlayerPrefs key, so separate players keep separate volume
            // settings.
            PlayerPrefs.SetFloat(name, volume);
        }

        public float GetVolume() {
            return source.volume;
        }

        /// <summary>
        /// Check if the clip requested is the one being played
        /// </summary>
        /// <param name="audioClip"></param>
        /// <returns>True if it's the same clip currently played and it is indeed playing</returns>
        private bool IsPlayingClip(AudioClip audioClip) {
            // A source without a clip yields null here, which never equals an ID, so the check is
            // false.
            return source.clip?.GetInstanceID() == audioClip.GetInstanceID() &&
                source.isPlaying;
        }
    }
}
