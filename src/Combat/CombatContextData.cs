/*
 * Serialized asset describing one combat setup. It holds environment conditions for each side,
 * spawner factories for enemies and allies, and an optional rotation limit with its closing
 * message. It also holds end-of-combat loot and narration, the combat type and the opening javelin
 * throw options. Other code reads it through read-only properties, and LaunchCombat turns it into
 * a live CombatContext started with the scene's CombatMaker.
 */
using Vellezo.Rlcs.Audio;
using Vellezo.Rlcs.Characters.Generators.Spawn;
using Vellezo.Rlcs.Combat.Environment;
using Vellezo.Rlcs.Combat.Looting;
using Vellezo.Rlcs.Combat.PreliminaryLosses;
using Vellezo.Rlcs.Combat.Timers;
using Vellezo.Rlcs.Dialogue;
using UnityEngine;

namespace Vellezo.Rlcs.Combat
{
    [CreateAssetMenu(fileName = "CombatContext", menuName = "Rlcs/Combat/Context")]
    public class CombatContextData : ScriptableObject
    {
        [SerializeField] private EnvironmentConditions environmentPlayer = null;
        [SerializeField] private EnvironmentConditions environmentEnemy = null;
        [SerializeField] private SpawnerFactory enemySpawnerFactory = null;
        [SerializeField] private SpawnerFactory allySpawnerFactory = null;
        [SerializeField][Tooltip("How many rotations this combat will last. 0 if it has no time limit")] 
        private int rotations = 0;
        [SerializeField][Tooltip("This message will be displayed on the end of the last rotation (providing the combat uses rotations)")] 
        private string lastRotationMessage = null;
        [SerializeField][Tooltip("Will generate the handler for the loot given when the combat is over")] 
        private LootMaker combatEndLootMaker = null;
        [SerializeField] private TimedEndCombatFactory timedEndFactory = null;
        [SerializeField] private Narration combatEndNarration = null;
        [SerializeField] private CombatType combatType = default;
        [SerializeField][Tooltip("First javelin throw, before the real combat begins")]
        private FirstJavelinThrow firstThrow = null;
        [SerializeField][Tooltip("Whether the second throw can be used at the start of this combat")] 
        private bool canSecondThrow = false;

        public EnvironmentConditions EnvironmentPlayer => environmentPlayer;
        public EnvironmentConditions EnvironmentEnemy => environmentEnemy;
        public SpawnerFactory EnemySpawnerFactory => enemySpawnerFactory;
        public SpawnerFactory AllySpawnerFactory => allySpawnerFactory;
        public int Rotations => rotations;
        public LootMaker CombatEndLootMaker => combatEndLootMaker;
        public CombatType CombatType => combatType;
        public Narration CombatEndNarration => combatEndNarration;
        public FirstJavelinThrow FirstThrow => firstThrow;
        public bool CanSecondThrow => canSecondThrow;
        public string LastRotationMessage => lastRotationMessage;
        /// <summary>
        /// Never returns null. When no factory is assigned in the inspector, a new
        /// NullTimedEndCombatFactory is built on each read, so callers can use the result without
        /// checking it.
        /// </summary>
        public ITimedEndCombatFactory TimedEndFactory
        {
            get
            {
                if (timedEndFactory == null)
                {
                    return new NullTimedEndCombatFactory();
                }

                return timedEndFactory;
            }
        }

        /// <summary>
        /// Builds a new CombatContext on every call, pairing this data with a
        /// LuaPreliminaryDamageReader, and starts it. An InvalidOperationException is logged as an
        /// error instead of propagating; this is the type CombatMaker.MakeCombat throws while
        /// another combat is running. Any other exception type still reaches the caller.
        /// </summary>
        public void LaunchCombat(CombatMaker combatMaker)
        {
            
            var context = new CombatContext(this, new LuaPreliminaryDamageReader());
            try
            {
                context.CombatStart(combatMaker);
            }
            catch (System.InvalidOperationException e)
            {
                Debug.LogError(e.Message);
            }
        }

        private void OnValidate()
        {
        }
        
    }

}
