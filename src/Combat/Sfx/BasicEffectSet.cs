/*
 * Editor-created asset holding a success and a failure audio event behind read-only properties.
 * Its fields and OnValidate are protected and virtual, so derived sets can add events and extend
 * validation.
 */
using Vellezo.Rlcs.Audio;
using UnityEngine;
using UnityEngine.Serialization;

namespace Vellezo.Rlcs.Combat.Sfx
{
    [CreateAssetMenu(fileName = "BasicSoundEffects", menuName = "Rlcs/Audio/EffectSet/Basic")]
    public class BasicEffectSet : ScriptableObject
    {
        [SerializeField]
        protected AudioEvent success;

        [SerializeField]
        protected AudioEvent failure;


        public AudioEvent Success => success;
        public AudioEvent Failure => failure;


        protected virtual void OnValidate()
        {
        }
    }
}
