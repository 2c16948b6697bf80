/*
 * An editor-creatable asset that makes a new BrokenPhalangiteOnSpawnExecutor on each call,
 * carrying the minimum fatigue factor set in the inspector.
 */
using UnityEngine;

namespace Vellezo.Rlcs.Characters.Generators.Spawn.OnSpawn
{
    [CreateAssetMenu(fileName = "BrokenPhalangiteOnSpawnExecutorFactory", menuName = "Rlcs/Character/OnSpawnExecutor/BrokenPhalangiteFactory")]
    public class BrokenPhalangiteOnSpawnExecutorFactory : OnSpawnExecutorFactory
    {
        /// <summary>
        /// The inspector limits this to 0 through 2. A value of 0 lets the roll start at zero
        /// fatigue, and a value above 1 puts the lower bound above the transferred fatigue.
        /// </summary>
        [SerializeField]
        [Range(0, 2)]
        [Tooltip("The Fatigue of the phalanx is transferred to the phalagite. The minimum amount is the Fatigue itself multiplied by this factor")]
        private float minFatigueFactor;

        public override IOnSpawnExecutor MakeOnSpawnExecutor()
        {
            return new BrokenPhalangiteOnSpawnExecutor(minFatigueFactor);
        }

        private void OnValidate()
        {
        }
    }
}
