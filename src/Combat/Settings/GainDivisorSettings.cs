/*
 * Holds a divisor for shared kills and one for wounded, read through IGainDivisorSettings. It has
 * no CreateAssetMenu entry.
 */
using UnityEngine;

namespace Vellezo.Rlcs.Combat.Settings
{
    public class GainDivisorSettings : ScriptableObject, IGainDivisorSettings
    {
        [SerializeField]
        private float sharedKillDivisor;
        [SerializeField]
        private float woundedDivisor;

        public float SharedKillDivisor => sharedKillDivisor;

        public float WoundedDivisor => woundedDivisor;

        private void OnValidate()
        {
        }
    }
}
