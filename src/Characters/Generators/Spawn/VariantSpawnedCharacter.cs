/*
 * An asset that spawns a variant of another spawned-character asset. It starts from the spawner
 * built by the base asset, which already carries the base asset's settings. It then applies its
 * own settings through SetCharacterSpawnerData, so they are applied after the base's, and only
 * then spawns.
 */
using UnityEngine;

namespace Vellezo.Rlcs.Characters.Generators.Spawn
{
    [CreateAssetMenu(fileName = "CharSpawned", menuName = "Rlcs/Character/Randomizer/SpawnedVariant")]
    public class VariantSpawnedCharacter : AbstractSpawnedCharacter
    {
        [Header("Template")]
        [SerializeField]
        [Tooltip("Spawned character used as template for this variant")]
        private SpawnedCharacter baseSpawnedCharacter;

        public override ICharacter Spawn()
        {
            CharacterSpawner characterSpawner = baseSpawnedCharacter.MakeCharacterSpawner();
            SetCharacterSpawnerData(characterSpawner);
            return characterSpawner.Spawn();
        }

        private void OnValidate()
        {
        }
    }
}
