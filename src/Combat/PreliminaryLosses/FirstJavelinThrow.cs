/*
 * Configuration asset for the opening javelin throw. It holds spawners for a regular enemy and an
 * optional high-profile one, the difficulties of spotting and hitting them, and an optional
 * narration. A high-profile target exists only when its spawner is assigned. Each Make method
 * delegates to the matching spawner's Spawn.
 */
namespace Vellezo.Rlcs.Combat.PreliminaryLosses {
    using Vellezo.Rlcs.Characters;
    using Vellezo.Rlcs.Characters.Generators.Spawn;
    using Vellezo.Rlcs.Dialogue;
    using UnityEngine;

    [CreateAssetMenu(fileName = "FirstThrow", menuName = "Rlcs/Combat/FirstThrow")]
    public class FirstJavelinThrow : ScriptableObject {
        [SerializeField]
        [Tooltip("The spawner used for the high profile enemy target in your first throw")]
        private AbstractSpawnedCharacter enemyHighProfileSpawner;
        [SerializeField]
        [Tooltip("Difficulty of the check to spot the enemy high profile target among the multitude and seize the brief opportunity you get")]
        private int highProfileSpotDifficulty;
        [SerializeField]
        [Tooltip("Additional difficulty coefficient of the check to hit and kill the enemy high profile target")]
        private int highProfileThrowDifficulty;
        [Space(10)]
        [SerializeField]
        [Tooltip("The spawner used for the enemy character eventually attacked in your first throw")]
        private AbstractSpawnedCharacter enemyRegularSpawner;
        [SerializeField]
        [Tooltip("Additional difficulty coefficient of the check to hit and kill the enemy")]
        private int throwDifficulty;
        [Space(10)]
        [SerializeField]
        [Tooltip("Narration to use for this first throw. Leave empty to use the default")]
        private Narration firstThrowNarration;

        /// <summary>
        /// Check this before calling MakeHighProfileEnemy, which calls Spawn on that spawner
        /// without a null check.
        /// </summary>
        public bool HasHighProfileTarget
        {
            get
            {
                return enemyHighProfileSpawner != null;
            }
        }
        public int HighProfileSpotDifficulty
        {
            get
            {
                return highProfileSpotDifficulty;
            }
        }

        public int HighProfileThrowDifficulty
        {
            get
            {
                return highProfileThrowDifficulty;
            }
        }

        public int ThrowDifficulty
        {
            get
            {
                return throwDifficulty;
            }
        }

        /// <summary>
        /// FirstThrowPerformerFactory combines this value with its own default narration through
        /// the ?? operator.
        /// </summary>
        public Narration FirstThrowNarration
        {
            get
            {
                return firstThrowNarration;
            }
        }

        /// <summary>
        /// Calls the regular spawner directly with no null check, so that spawner must be assigned.
        /// </summary>
        public ICharacter MakeRegularEnemy() {
            return enemyRegularSpawner.Spawn();
        }

        /// <summary>
        /// Valid only when HasHighProfileTarget is true.
        /// </summary>
        public ICharacter MakeHighProfileEnemy() {
            return enemyHighProfileSpawner.Spawn();
        }

        private void OnValidate() {

        }
    }
}
