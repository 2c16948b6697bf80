/*
 * On spawn, replaces the character's fatigue with a random roll. The roll's upper bound is the
 * fatigue recorded for the player's last broken phalanx, and the lower bound is a fraction of it.
 */
using Vellezo.Rlcs.Rng;
using UnityEngine;

namespace Vellezo.Rlcs.Characters.Generators.Spawn.OnSpawn
{
    public class BrokenPhalangiteOnSpawnExecutor : IOnSpawnExecutor
    {
        private float minFatigueFactor;
        public BrokenPhalangiteOnSpawnExecutor(float minFatigueFactor)
        {
            this.minFatigueFactor = minFatigueFactor;
        }

        public void ExecuteOnSpawn(ICharacter spawnedCharacter)
        {
            int max = PlayerLocator.GetPlayer().DefeatedEnemies.LastPhalanxBrokenFatigue;
            // Worked example: with max 40 and factor 0.5, min is floor(20.0) = 20. With factor
            // 1.5, min is 60, which is above max.
            int min = Mathf.FloorToInt(max * minFatigueFactor);
            // This is an assignment, not an addition, so any fatigue the character already had is
            // discarded.
            spawnedCharacter.Stats.Fatigue = RandomLocator.RandomGenerator.RollInterval( min, max);
        }
    }
}
