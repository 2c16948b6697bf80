/*
 * Declares a hook that receives the character that was just spawned.
 */
namespace Vellezo.Rlcs.Characters.Generators.Spawn.OnSpawn
{
    public interface IOnSpawnExecutor
    {
        void ExecuteOnSpawn(ICharacter spawnedCharacter);
    }
}
