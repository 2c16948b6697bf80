/*
 * Extends the basic success and failure sound set with a third audio event for a resisted outcome,
 * and keeps the base validation through the overridden OnValidate.
 */
using Vellezo.Rlcs.Audio;
using UnityEngine;
using UnityEngine.Serialization;

namespace Vellezo.Rlcs.Combat.Sfx
{
    [CreateAssetMenu(fileName = "ResistableSoundEffects", menuName = "Rlcs/Audio/EffectSet/Resistable")]
    public class ResistableEffectSet : BasicEffectSet
    {
        [SerializeField]
        private AudioEvent resisted;


        public AudioEvent Resisted => resisted;


        protected override void OnValidate()
        {
            base.OnValidate();
        }
    }
}
