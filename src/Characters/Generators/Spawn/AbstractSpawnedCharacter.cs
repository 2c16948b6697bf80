/*
 * Base asset for a character that can be spawned into combat. It holds optional randomizers, prior
 * damage and executors that override a spawner's settings. Subclasses implement Spawn, and
 * SetCharacterSpawnerData is the protected path by which they copy these settings onto a
 * CharacterSpawner.
 */
using Vellezo.Rlcs.Characters.Generators.Spawn.OnDefeat;
using Vellezo.Rlcs.Characters.Generators.Spawn.OnSpawn;
using Vellezo.Rlcs.Characters.Generators.Varieties;
using UnityEngine;

namespace Vellezo.Rlcs.Characters.Generators.Spawn
{
    public abstract class AbstractSpawnedCharacter : ScriptableObject
    {
        /// <summary>
        /// Left null, the spawner gets no attribute variety from this asset and skips the attribute
        /// synthesizer unless another asset set one.
        /// </summary>
        [Header("Variety")]
        [SerializeField]
        [Tooltip("Random values replacing the template attributes. Leave empty to keep the template ones")]
        private AttributesVariety attributesVariety;
        [SerializeField]
        [Tooltip("Random values replacing the template skills. Leave empty to keep the template ones")]
        private SkillsVariety skillsVariety;
        /// <summary>
        /// When set, the spawner applies health damage, stance loss and fatigue to the new
        /// character before its on-spawn executor runs.
        /// </summary>
        [SerializeField]
        [Tooltip("Damage suffered before entering the combat. Leave empty for none")]
        private PriorDamage priorDamage;

        [Header("Executors")]
        [SerializeField]
        [Tooltip("Executed on the character as soon as it is spawned")]
        private OnSpawnExecutorFactory onSpawnExecutorFactory;
        /// <summary>
        /// The executor made from this factory is attached to the spawned character and used when
        /// it is defeated.
        /// </summary>
        [SerializeField]
        [Tooltip("Executed when the character is defeated")]
        private OnDefeatExecutorFactory onDefeatExecutorFactory;

        public abstract ICharacter Spawn();

        /// <summary>
        /// Hands this asset's data to the spawner. Empty fields leave the spawner's data as it is,
        /// so that a variant keeps what its template set.
        /// </summary>
        protected void SetCharacterSpawnerData(CharacterSpawner characterSpawner)
        {
            // Each field is copied only when it is set. Applying several assets in turn therefore
            // leaves, for each setting, the value from the last asset that had one.
            if (attributesVariety != null)
            {
                characterSpawner.AttributesVariety = attributesVariety;
            }
            if (skillsVariety != null)
            {
                characterSpawner.SkillsVariety = skillsVariety;
            }
            if (priorDamage != null)
            {
                characterSpawner.PriorDamage = priorDamage;
            }
            if (onSpawnExecutorFactory != null)
            {
                characterSpawner.OnSpawnExecutorFactory = onSpawnExecutorFactory;
            }
            if (onDefeatExecutorFactory != null)
            {
                characterSpawner.OnDefeatExecutorFactory = onDefeatExecutorFactory;
            }
        }
    }
}
