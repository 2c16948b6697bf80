/*
 * Holds the audio events an attack can play, one each for a plain hit, a hit on metal armor, a hit
 * on non-metal armor, a miss and a block. It is an asset made from the editor menu, and read-only
 * properties expose the events.
 */
using Vellezo.Rlcs.Audio;
using UnityEngine;
using UnityEngine.Serialization;

namespace Vellezo.Rlcs.Combat.Sfx
{
    [CreateAssetMenu(fileName = "AttackSoundEffects", menuName = "Rlcs/Audio/EffectSet/Attack")]
    public class AttackEffectSet : ScriptableObject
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
        private AudioEvent block;


        public AudioEvent Hit => hit;
        public AudioEvent MetalArmorHit => metalArmorHit;
        public AudioEvent NonMetalArmorHit => nonMetalArmorHit;
        public AudioEvent Miss => miss;
        public AudioEvent Block => block;


        private void OnValidate()
        {
        }
    }
}
