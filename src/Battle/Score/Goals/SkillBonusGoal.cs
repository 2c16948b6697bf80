/*
 * Asset holding a skill bonus and the score it needs. ScoreMeter grants the bonus only when it is
 * positive and the battle score reaches ScoreGoal.
 */
using UnityEngine;

namespace Vellezo.Rlcs.Battle.Score.Goals {
    [CreateAssetMenu(fileName = "SkillBonusGoal", menuName = "Rlcs/Score/SkillBonusGoal")]
    public class SkillBonusGoal : ScriptableObject {
        [SerializeField]
        [Tooltip("Skills enhancement bonus in case this goal is met")]
        private int skillBonus;

        [SerializeField]
        [Tooltip("The player has to reach this score in order to get the bonus")]
        private int scoreGoal;

        public int SkillBonus { get => skillBonus; }
        public int ScoreGoal { get => scoreGoal; }
    }
}
