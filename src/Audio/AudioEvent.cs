/*
 * Sound asset base: subclasses play on a given source, drawing values from the random generator.
 */
using Vellezo.Rlcs.Rng;
using UnityEngine;

namespace Vellezo.Rlcs.Audio {
    public abstract class AudioEvent : ScriptableObject {

        public abstract void Play(AudioSource source, IRandom random);
    }
}
