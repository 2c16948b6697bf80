/*
 * Supplies the random heal amount, cooldown and sound for a phalanx regenerate action, plus the
 * health check that decides whether it fires.
 */
using Vellezo.Rlcs.Audio;
using UnityEngine;

namespace Vellezo.Rlcs.Combat.Actions.Helpers
{
    [CreateAssetMenu(fileName = "PhalanxRegenerateActionHelper", menuName = "Rlcs/Combat/ActionHelpers/Phalanx/Regenerate")]
    public class PhalanxRegenerateActionHelper : ActionHelper
    {
        [SerializeField] private int regenerateMin;
        [SerializeField] private int regenerateMax;
        [SerializeField] private int cooldown;
        [SerializeField] private AudioEvent sound;
        public AudioEvent Sound => sound;
        public int Cooldown => cooldown;

        public int RegenerateQuantity()
        {
            return GetRandomGenerator().RollInterval(regenerateMin, regenerateMax);
        }

        /// <summary>
        /// Fires only when at least regenerateMax health is missing, so a roll up to regenerateMax
        /// stays within maxHealth. For example, max 20, health 14 and regenerateMax 5 give a delta
        /// of 6, which returns true.
        /// </summary>
        public bool ShouldRegenerate(int health, int maxHealth)
        {
            int delta = maxHealth - health;
            return delta >= regenerateMax;
        }

        protected override void OnValidate()
        {
            base.OnValidate();
        }
    }
}
