/*
 * Scene component that holds one battle's configuration from the inspector and serves it as
 * IBattleInitData. In Awake it builds a BattleFactory from its two prefabs and its own transform,
 * then passes itself as the init data. The battle objects are therefore created as children of
 * this object. Their board, score meter, title and equipment locks are configured from these
 * fields in the same step.
 */
using System.Collections.Generic;
using UnityEngine;
using Vellezo.Rlcs.Battle.Score.Goals;
using Vellezo.Rlcs.Characters.LuaFunctions;
using Vellezo.Rlcs.CustomFields;
using Vellezo.Rlcs.Dialogue;

namespace Vellezo.Rlcs.Battle
{
    public class BattleInitializer : MonoBehaviour, IBattleInitData
    {
        [SerializeField] [Tooltip("This is the main Narration for a specific Battle scene")]
        private Narration battleHub;

        [SerializeField] [Tooltip("Battle title")]
        private string battleTitle;
        
        [SerializeField]
        [Tooltip("Lull scene that will follow this battle")]
        private SceneField nextLull;
        
        [SerializeField] [Tooltip("Battle prefab")]
        private BattleInitGateway battlePrefab;

        [Space(10)]
        [SerializeField] [Tooltip("Battle phase lua functions prefab")]
        private LuaBattleHelper luaBattlePhasePrefab;

        [Space(10)]
        [SerializeField]
        [Tooltip(
            "At the end of this battle, the player character's combat skill will improve by this value")]
        private int battleSkillPrize;

        [Header("ScoreMeter goals")]
        [SerializeField] [Tooltip("Goal to get a further skill bonus")]
        private SkillBonusGoal skillBonusGoal;

        [SerializeField] [Tooltip("Overall decoration score goal for the ScoreMeter of this Battle Scene")]
        private DecorationGoal[] decorationGoals;
        
        /// <summary>
        /// Phase numbers in which equipment changes are unlocked; BattleInitGateway wraps them in a
        /// BattlePhaseEqLockChooser.
        /// </summary>
        [Space(10)][SerializeField] private List<int> eqUnlockedBattlePhases;

        public Narration BattleHub => battleHub;

        /// <summary>
        /// The battleTitle string is served as a localization key, which the gateway sets as the
        /// title's field name.
        /// </summary>
        public string BattleTitleLocKey => battleTitle;

        /// <summary>
        /// The SceneField is resolved to its scene name, which BattleBoardChoice loads when the
        /// battle ends.
        /// </summary>
        public string NextLull => nextLull.SceneName;

        public int BattleSkillPrize => battleSkillPrize;

        public SkillBonusGoal SkillBonusGoal => skillBonusGoal;

        public DecorationGoal[] DecorationGoals => decorationGoals;
        
        public List<int> EqUnlockedBattlePhases => eqUnlockedBattlePhases;

        private void Awake()
        {
            // Passing its own transform parents the created battle under this object.
            BattleFactory battleFactory = new BattleFactory(battlePrefab, luaBattlePhasePrefab, transform);
            battleFactory.MakeBattle(this);
        }
        
        private void OnValidate()
        {
        }
    }
}
