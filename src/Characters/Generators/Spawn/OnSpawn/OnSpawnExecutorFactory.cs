/*
 * An abstract asset base; each concrete subclass must supply MakeOnSpawnExecutor.
 */
using UnityEngine;

namespace Vellezo.Rlcs.Characters.Generators.Spawn.OnSpawn
{
    public abstract class OnSpawnExecutorFactory : ScriptableObject
    {
        public abstract IOnSpawnExecutor MakeOnSpawnExecutor();
    }
}
