using Vellezo.Rlcs.Combat.Fighters.Regeneration;
using Vellezo.Rlcs.Rng;
using UnityEngine;

namespace Vellezo.Rlcs.Combat.AI {
    /// <summary>
    /// Scriptable object that defines the AI for a roulette-based action. A roulette-based action is an action that has no
    /// effect on enemies (unlike Seduction, for example)
    /// </summary>
    [CreateAssetMenu(fileName = "RouletteConduct", menuName = "Rlcs/Combat/AI/RouletteConduct")]
    public class RouletteConduct : ScriptableObject {
        [SerializeField, Tooltip("The higher this value, the less frequent a regenate action will be")]
        private int rarity;
        /// <summary>
        /// Action rarity
        /// </summary>
        public int Rarity => rarity;

        [SerializeField, Tooltip("Basic weight of this action for the AI")]
        private float weight;
        /// <summary>
        /// Action AI base weight
        /// </summary>
        public float Weight => weight;

        /// <summary>
        /// Check if the roulette fit the needs of the AI
        /// </summary>
        public bool Roulette(ICooldownRegulator cooldownRegulator, IRandom random) {
            // The cooldown check short-circuits, so no random roll is consumed while cooling down.
            if (cooldownRegulator.IsCooldown()) {
                return false;
            }
            // The result depends only on RollOneToN with rarity as N.
            return random.RollOneToN(rarity);
        }
    }
}
