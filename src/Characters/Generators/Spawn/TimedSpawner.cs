/*
 * Handles reinforcements that appear on one chosen round. TimedSpawnerFactory, a serializable
 * settings block, rolls that round between its two bounds and wraps its weighted character list in
 * a SpawnBreeder to build a TimedSpawner. CanSpawn is true only on that exact round. Spawn breeds
 * the configured number of characters and returns them with the alert message in a TimedSpawn.
 */
using Vellezo.Rlcs.Rng;
using System.Collections.Generic;
using UnityEngine;

namespace Vellezo.Rlcs.Characters.Generators.Spawn
{
    /// <summary>
    /// The result of one timed spawn: the characters created and the message key to show with them.
    /// </summary>
    public class TimedSpawn
    {
        private IEnumerable<ICharacter> spawn;
        private string spawnMessageLocKey;

        public TimedSpawn(IEnumerable<ICharacter> spawn, string spawnMessageLocKey)
        {
            Spawn = spawn;
            SpawnMessageLocKey = spawnMessageLocKey;
        }

        public IEnumerable<ICharacter> Spawn { get => spawn; private set => spawn = value; }
        public string SpawnMessageLocKey { get => spawnMessageLocKey; private set => spawnMessageLocKey = value; }
    }

    public class TimedSpawner
    {
        private int round;
        private int quantity;
        private string alertMessage;
        private SpawnBreeder spawnBreeder;

        public TimedSpawner(int round, int quantity, string alertMessage, SpawnBreeder spawnBreeder)
        {
            this.round = round;
            this.quantity = quantity;
            this.alertMessage = alertMessage;
            this.spawnBreeder = spawnBreeder;
        }

        public bool CanSpawn(int currentRound)
        {
            // This is equality, not >=. With a rolled round of 3, checks on rounds 2 and 4 both
            // return false, so if round 3 is never checked the spawner never fires.
            return round == currentRound;
        }

        public TimedSpawn Spawn()
        {
            // Each call breeds a new batch, so calling Spawn twice spawns twice. With a quantity
            // of 0 the list is empty.
            ICollection<ICharacter> spawnedCharacters = new List<ICharacter>();
            for (int i = 0; i < quantity; i++)
            {
                spawnedCharacters.Add(spawnBreeder.BreedSpawn());
            }
            return new TimedSpawn(spawnedCharacters, alertMessage);
        }
    }

    [System.Serializable]
    public class TimedSpawnerFactory
    {
        [SerializeField]
        [Tooltip("Min round of spawning")]
        private int roundMin;

        [SerializeField]
        [Tooltip("Min round of spawning")]
        private int roundMax;

        /// <summary>
        /// The inspector range keeps a batch to at most two characters.
        /// </summary>
        [SerializeField]
        [Range(0, 2)]
        [Tooltip("Quantity of spawns")]
        private int quantity;

        [SerializeField]
        [Tooltip("Alert message to display when spawning")]
        private string alertMessage;

        [SerializeField]
        [Tooltip("Character that can be spawner")]
        private List<WeightedSpawnedCharacter> spawnedChars;

        public int Quantity { get => quantity; }

        public TimedSpawner MakeTimedSpawner()
        {
            // The round is rolled once per factory call, so each TimedSpawner it makes can get a
            // different round. The breeder receives the whole weighted list.
            return new TimedSpawner(RandomLocator.RandomGenerator.RollInterval(roundMin, roundMax), quantity, alertMessage, new SpawnBreeder(spawnedChars));
        }
    }
}
