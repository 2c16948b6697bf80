/*
 * Editor asset that describes how one side of a combat spawns its characters. It builds a Spawner
 * from this description, with a breeder over the weighted characters and one timed spawner made by
 * each timed spawner factory.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Vellezo.Rlcs.Characters.Generators.Spawn
{
    [CreateAssetMenu(fileName = "Spawner", menuName = "Rlcs/Character/Randomizer/Spawner")]
    public class SpawnerFactory : ScriptableObject
    {
        [SerializeField]
        [Tooltip("Characters that can be spawned, in the line and as replacements")]
        private List<WeightedSpawnedCharacter> spawnedChars;

        [SerializeField]
        [Range(0, 3)]
        [Tooltip("How many characters form the line at the start of the combat and of each rotation")]
        private int quantity;

        [SerializeField]
        [Tooltip("How many defeated characters of a line can be replaced")]
        private int replacements;

        [SerializeField]
        [Tooltip("Characters spawned on a given round")]
        private List<TimedSpawnerFactory> timedSpawners;

        public Spawner MakeSpawner()
        {
            // Each call builds a new breeder, so its spawn count starts again from zero. The
            // breeder is handed the serialized list itself.
            return new Spawner(new SpawnBreeder(spawnedChars), quantity, replacements,
                timedSpawners.Select(t => t.MakeTimedSpawner()).ToList());
        }

        private void OnValidate()
        {
        }
    }
}
