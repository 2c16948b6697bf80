/*
 * Setup data for one battle: hub narration, title localization key, next lull, skill prize, score
 * goals, and the battle phases that unlock equipment.
 */
using Vellezo.Rlcs.Battle.Score.Goals;
using Vellezo.Rlcs.Dialogue;
using System.Collections.Generic;

namespace Vellezo.Rlcs.Battle {
    public interface IBattleInitData {
        Narration BattleHub { get; }
        string BattleTitleLocKey { get; }
        string NextLull { get; }

        int BattleSkillPrize { get; }
        SkillBonusGoal SkillBonusGoal { get; }
        DecorationGoal[] DecorationGoals { get; }

        List<int> EqUnlockedBattlePhases { get; }
    }
}
