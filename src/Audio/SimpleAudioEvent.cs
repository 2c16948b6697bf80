/*
 * Plays one clip picked at random from a list, with volume and pitch drawn at random from their
 * inspector ranges.
 */
using Vellezo.Rlcs.Common.Data;
using Vellezo.Rlcs.Common.SystemAttributes;
using Vellezo.Rlcs.Rng;
using UnityEngine;

namespace Vellezo.Rlcs.Audio {
    [CreateAssetMenu(fileName = "AudioEvent", menuName = "Rlcs/Audio/SimpleEvent")]
    public class SimpleAudioEvent : AudioEvent {
        [SerializeField]
        private AudioClip[] clips = null;

        [SerializeField]
        private RangedFloat volume = null;

        [SerializeField]
        [MinMaxRange(0, 2)]
        private RangedFloat pitch = null;

        public override void Play(AudioSource source, IRandom random) {
            // An empty list plays nothing and leaves the source's pitch unchanged.
            if (clips.Length == 0) {
                return;
            }

            var randomClip = clips[random.RollInterval(0, clips.Length - 1)];
            var randomVolume = random.RollInterval(volume.MinValue, volume.MaxValue);
            // Pitch is set on the source itself and stays there for whatever plays next on it.
            source.pitch = random.RollInterval(pitch.MinValue, pitch.MaxValue);
            source.PlayOneShot(randomClip, randomVolume);
        }

        private void OnValidate() {
        }
    }
}
