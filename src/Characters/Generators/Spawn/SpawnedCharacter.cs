/*
 * An asset that spawns characters from a Character template. MakeCharacterSpawner builds a new
 * CharacterSpawner for the template and applies this asset's settings through the inherited
 * SetCharacterSpawnerData. Spawn uses a fresh spawner on every call, and VariantSpawnedCharacter
 * reuses MakeCharacterSpawner as its starting point.
 */
using UnityEngine;

namespace Vellezo.Rlcs.Characters.Generators.Spawn
{
    [CreateAssetMenu(fileName = "CharSpawned", menuName = "Rlcs/Character/Randomizer/Spawned")]
    public class SpawnedCharacter : AbstractSpawnedCharacter
    {
        [SerializeField]
        [Tooltip("Character template to spawn")]
        [Header("Template")]
        private Character character;

        public override ICharacter Spawn()
        {
            return MakeCharacterSpawner().Spawn();
        }

        public CharacterSpawner MakeCharacterSpawner()
        {
            CharacterSpawner characterSpawner = new CharacterSpawner(character);
            SetCharacterSpawnerData(characterSpawner);
            return characterSpawner;
        }

        private void OnValidate()
        {
        }
    }
}
