/*
 * Contract for playing and stopping clips or sound events, and for reading or setting volume.
 */
using UnityEngine;

namespace Vellezo.Rlcs.Audio {
    public interface IAudioPlayer {
        void Play(AudioEvent audioEvent);
        void Play(AudioClip audioClip);
        void Stop(AudioClip audioClip);
        void Stop();
        void SetVolume(float volume);
        float GetVolume();
    }
}
