/*
 * Holds one editor-set value, limited to 0 to 1, that the weighting code reads through
 * MaxArmorReduction when an action targets an armored opponent.
 */
using UnityEngine;

namespace Vellezo.Rlcs.Combat.AI {
    /// <summary>
    /// Scriptable: Conduct towards enemies covered by armor.
    /// </summary>
    [CreateAssetMenu(fileName = "ArmorConduct", menuName = "Rlcs/Combat/AI/ArmorConduct")]
    public class ArmorConduct : ScriptableObject {
        [SerializeField, Tooltip("The weight of an action will be reduced, at most, by this amount multiplied by itself if the target is fully protected by armor"), Range(0f, 1f)]
        private float maxArmorReduction;

        public float MaxArmorReduction => maxArmorReduction;
    }
}
