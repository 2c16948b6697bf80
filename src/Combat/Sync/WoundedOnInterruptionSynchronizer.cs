/*
 * When combat is interrupted, finds the opponents whose fighters qualify as wounded, and ends the
 * combat section at once if none do. Otherwise it asks the UI to highlight the wounded and
 * processes each qualifying opponent's wound against the current player, using no defeat feedback
 * and the gain divisor settings. The section then ends from the highlight callback.
 */
using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.Characters.Defeat;
using Vellezo.Rlcs.Combat.Settings;
using Vellezo.Rlcs.Combat.UI;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Vellezo.Rlcs.Combat.Sync
{
    public class WoundedOnInterruptionSynchronizer : ICombatSynchronizer
    {
        private CombatUI combatUI;
        private IGainDivisorSettings gainDivisorSettings;
        private CombatFiguresCounter figuresCounter;
        private ICollection<ICharacter> opponents;
        private Action endCurrentCombatSection;


        public WoundedOnInterruptionSynchronizer(CombatUI combatUI, ICollection<ICharacter> opponents, IGainDivisorSettings gainDivisorSettings, Action endCurrentCombatSection)
        {
            this.combatUI = combatUI;
            this.gainDivisorSettings = gainDivisorSettings;
            this.opponents = opponents;
            this.endCurrentCombatSection = endCurrentCombatSection;
        }


        public void SyncedOperation()
        {
            // Any and Where share this predicate, so the early exit and the loop use the same
            // test.
            Func<ICharacter, bool> qualifyInterruptionCondition = o => { return o.Fighter.QualifiesWoundedCombatInterrupted(); };

            if (!opponents.Any(qualifyInterruptionCondition))
            {
                endCurrentCombatSection();
                return;
            }

            // The highlight is requested before the wounded are processed, and the end of the
            // section waits on the UI's callback rather than following the loop.
            combatUI.HighlightWoundedBeforeCombatInterrupt(AfterHighlight);

            IPlayer player = PlayerLocator.GetPlayer();
            foreach (ICharacter o in opponents.Where(qualifyInterruptionCondition))
            {
                o.DefeatByPlayerProcessor.ProcessWounded(player, o.CharName, new NullDefeatedByPlayerFeedback(), gainDivisorSettings);
            }
        }


        private void AfterHighlight()
        {
            // At it's simplest form, this method won't be called until the UI counters are ready.
            endCurrentCombatSection();
        }
    }
}
