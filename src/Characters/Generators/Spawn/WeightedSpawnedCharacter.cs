/*
 * A serializable list entry pairing a spawned-character asset with a selection weight, which
 * defaults to 1, and an index. It only stores these values; choosing among entries happens in code
 * that reads them, such as the SpawnBreeder that TimedSpawnerFactory builds from its list.
 */
using UnityEngine;

namespace Vellezo.Rlcs.Characters.Generators.Spawn
{
    [System.Serializable]
    public class WeightedSpawnedCharacter
    {
        [SerializeField]
        [Tooltip("When spawning the character number n during a combat, the WeightedSpawnedCharacter with index n will be used. If no character has index n, a random WeightedSpawnedCharacter will be chosen among those with index 0, which means \"no index\"")]
        private int index;

        [SerializeField]
        private float weight = 1;

        [SerializeField]
        private AbstractSpawnedCharacter spawnedCharacter;

        public float Weight { get => weight; }
        public AbstractSpawnedCharacter SpawnedCharacter { get => spawnedCharacter; }
        public int Index { get => index; }
    }
}
