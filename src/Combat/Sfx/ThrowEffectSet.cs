/*
 * Holds the audio events for a thrown attack as an editor-created asset: a plain hit, hits on
 * metal and non-metal armor, a miss and a broken shield. Unlike the attack set it has no block
 * sound, and it does not derive from the basic set.
 */
using Vellezo.Rlcs.Audio;
using UnityEngine;
using UnityEngine.Serialization;

namespace Vellezo.Rlcs.Combat.Sfx
{
    [CreateAssetMenu(fileName = "ThrowSoundEffects", menuName = "Rlcs/Audio/EffectSet/Throw")]
    public class ThrowEffectSet : ScriptableObject
    {
        [SerializeField]
        private AudioEvent hit;

        [SerializeField]
        private AudioEvent metalArmorHit;

        [SerializeField]
        private AudioEvent nonMetalArmorHit;

        [SerializeField]
        private AudioEvent miss;

        [SerializeField]
        private AudioEvent shieldBroken;


        public AudioEvent Hit => hit;
        public AudioEvent MetalArmorHit => metalArmorHit;
        public AudioEvent NonMetalArmorHit => nonMetalArmorHit;
        public AudioEvent Miss => miss;
        public AudioEvent ShieldBroken => shieldBroken;


        private void OnValidate()
        {
        }
    }
}
