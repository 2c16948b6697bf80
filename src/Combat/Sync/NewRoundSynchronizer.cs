/*
 * Synchronizer that asks the combat UI to start a round and hands it a callback. When the UI
 * invokes that callback, the stored round number is passed to the round starter, so the round
 * logic follows the UI's start sequence.
 */
using Vellezo.Rlcs.Combat.UI;
using System;

namespace Vellezo.Rlcs.Combat.Sync
{
    public class NewRoundSynchronizer : ICombatSynchronizer
    {
        private CombatUI combatUI;
        private int round;
        private bool roundEmpty;
        private Action<int> roundStarter;


        public NewRoundSynchronizer(
            CombatUI combatUI,
            int round,
            bool roundEmpty,
            Action<int> roundStarter)
        {
            this.combatUI = combatUI;
            this.round = round;
            this.roundEmpty = roundEmpty;
            this.roundStarter = roundStarter;
        }


        public void SyncedOperation()
        {
            combatUI.StartRound(round, roundEmpty, LaunchRoundStart);
        }


        private void LaunchRoundStart()
        {
            roundStarter.Invoke(round);
        }
    }
}
