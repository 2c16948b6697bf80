using System.Collections.Generic;
using System.Linq;

namespace Vellezo.Rlcs.Characters.Generators.Spawn
{
    /// <summary>
    /// Spawns the characters of one side of a combat: its line, the replacements of the defeated and the timed spawns.
    /// </summary>
    public class Spawner
    {
        private SpawnBreeder spawnBreeder;
        private int quantity;
        private int replacements;
        private int replacementsLeft;
        private List<TimedSpawner> timedSpawners;

        public Spawner(SpawnBreeder spawnBreeder, int quantity, int replacements, List<TimedSpawner> timedSpawners)
        {
            this.spawnBreeder = spawnBreeder;
            this.quantity = quantity;
            this.replacements = replacements;
            this.timedSpawners = timedSpawners;
        }

        /// <summary>
        /// replacementsLeft starts at zero, so no replacement is available before the first Spawn
        /// call.
        /// </summary>
        public bool CanSpawnMore => replacementsLeft > 0;

        /// <summary>
        /// Spawns a new line, which can count on the full number of replacements.
        /// </summary>
        public ICollection<ICharacter> Spawn()
        {
            // Each new line resets the budget. Replacements the previous line did not use are not
            // carried over.
            replacementsLeft = replacements;
            ICollection<ICharacter> spawned = new List<ICharacter>();
            for (int i = 0; i < quantity; i++)
            {
                spawned.Add(spawnBreeder.BreedSpawn());
            }
            return spawned;
        }

        public ICharacter SpawnReplacement()
        {
            // No check is made here, so callers consult CanSpawnMore first. A call at zero still
            // spawns and drives the count negative.
            replacementsLeft--;
            return spawnBreeder.BreedSpawn();
        }

        public IEnumerable<TimedSpawn> TimedSpawnersForThisRound(int roundNumber)
        {
            // ToList performs the spawns now, once, rather than each time the result is
            // enumerated.
            return timedSpawners.Where(t => t.CanSpawn(roundNumber)).Select(t => t.Spawn()).ToList();
        }
    }
}
