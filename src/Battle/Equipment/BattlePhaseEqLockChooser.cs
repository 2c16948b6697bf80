/*
 * Requires an equipment unlock when the Dialogue System Lua variable BattlePhase is in the
 * whitelist, and a null list never requires one. For example, the list {2, 4} with phase 4 gives
 * true.
 */
using PixelCrushers.DialogueSystem;
using System;
using System.Collections.Generic;

namespace Vellezo.Rlcs.Battle.Equipment {
    public class BattlePhaseEqLockChooser : IEqLockChooser {
        private List<int> battlePhasesWhiteList = null;

        public BattlePhaseEqLockChooser(List<int> battlePhasesWhiteList) {
            this.battlePhasesWhiteList = battlePhasesWhiteList;
        }

        public bool IsUnlockRequired() {
            return battlePhasesWhiteList?.Contains(DialogueLua.GetVariable("BattlePhase").AsInt) ?? false;
        }
    }
}
