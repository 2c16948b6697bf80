/*
 * Abstract asset base holding an equipment option's point cost, which WeaponEnhancement charges to
 * and refunds from spent points.
 */
using UnityEngine;

namespace Vellezo.Rlcs.Characters.Enhancement
{
    public abstract class EquipmentEnhancementData : ScriptableObject
    {
        [SerializeField] private int cost;

        public int Cost
        {
            get => cost;
        }

        protected virtual void OnValidate()
        {
        }
    }
}
