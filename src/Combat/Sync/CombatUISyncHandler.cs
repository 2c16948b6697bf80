namespace Vellezo.Rlcs.Combat.Sync
{
    public class CombatUISyncHandler
    {
        // Not going to check for null reference, leave it to silencer.
        private ICombatSynchronizer currentSynchronizer;


        public CombatUISyncHandler() { }


        public ICombatSynchronizer CurrentSynchronizer { set { currentSynchronizer = value; } }


        /// <summary>
        /// Does nothing while no synchronizer is set. Only the last one assigned is run.
        /// </summary>
        public void RunSyncedOperation()
        {
            currentSynchronizer?.SyncedOperation();
        }
    }
}
