/*
 * Fixes a hit chance at construction, and each Roll call rolls against that same chance.
 */
using Vellezo.Rlcs.Rng;

namespace Vellezo.Rlcs.Combat.Actions.Helpers.Shared
{
    public class HitRoller
    {
        private float chance;

        public HitRoller(float attackScore, float defenseScore)
        {
            // The chance is attack / (attack + defense), so 30 against 10 gives 0.75. A zero
            // attack score yields 0 directly, which avoids 0/0 when the defense is also 0.
            chance = attackScore == 0 ? attackScore : attackScore / (attackScore + defenseScore);
        }

        public float Chance
        {
            get { return chance; }
        }

        public bool Roll()
        {
            return RandomLocator.RandomGenerator.Roll(chance);
        }
    }
}
