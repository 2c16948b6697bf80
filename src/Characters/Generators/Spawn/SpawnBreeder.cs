/*
 * Chooses which spawnable character to create next. Entries pinned to the current spawn number
 * come first; otherwise the choice is drawn by weight among the entries with Index 0.
 */
using Vellezo.Rlcs.Rng;
using Vellezo.Rlcs.Utils;
using System.Collections.Generic;
using System.Linq;

namespace Vellezo.Rlcs.Characters.Generators.Spawn
{
    public class SpawnBreeder
    {
        private List<WeightedSpawnedCharacter> spawnables;
        private int spawnedCount;

        public SpawnBreeder(List<WeightedSpawnedCharacter> spawnables)
        {
            this.spawnables = spawnables;
            this.spawnedCount = 0;
        }

        /// <summary>
        /// Spawns the character number n: one with index n if any, otherwise one picked by weight among those with index 0.
        /// </summary>
        public ICharacter BreedSpawn()
        {
            // Counting starts at 1, so the first call looks for Index 1 and Index 0 marks an entry
            // with no fixed position.
            spawnedCount++;
            List<WeightedSpawnedCharacter> candidates = spawnables.Where(s => s.Index == spawnedCount).ToList();
            if (candidates.Count == 0)
            {
                // For example, with entries at Index 2 and Index 0, the first call finds no Index
                // 1 and falls back to Index 0, and the second call uses the Index 2 entry.
                candidates = spawnables.Where(s => s.Index == 0).ToList();
            }
            List<ProportionValue<AbstractSpawnedCharacter>> proportions = candidates
                .Select(s => ProportionValue.Create(s.Weight, s.SpawnedCharacter))
                .ToList();
            // Even a single pinned candidate goes through the weighted draw, and the chosen asset
            // spawns its own character.
            return ProportionValue.ChooseByRandom(proportions, RandomLocator.RandomGenerator).Value.Spawn();
        }
    }
}
