/*
 * An abstract asset base; each concrete subclass must supply MakeOnDefeatExecutor.
 */
using UnityEngine;

namespace Vellezo.Rlcs.Characters.Generators.Spawn.OnDefeat
{
    public abstract class OnDefeatExecutorFactory : ScriptableObject
    {
        public abstract IOnDefeatExecutor MakeOnDefeatExecutor();
    }
}
