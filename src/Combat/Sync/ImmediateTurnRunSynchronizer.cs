/*
 * Synchronizer whose synced operation runs the round on the given turn handler straight away, with
 * no UI step to wait for first.
 */
namespace Vellezo.Rlcs.Combat.Sync
{
    public class ImmediateTurnRunSynchronizer : ICombatSynchronizer
    {
        private TurnHandler turnHandler;


        public ImmediateTurnRunSynchronizer(TurnHandler turnHandler)
        {
            this.turnHandler = turnHandler;
        }


        public void SyncedOperation()
        {
            turnHandler.ExecuteRound();
        }
    }
}
