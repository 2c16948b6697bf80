/*
 * Declares a single parameterless synchronized operation.
 */
namespace Vellezo.Rlcs.Combat.Sync
{
    public interface ICombatSynchronizer
    {
        void SyncedOperation();
    }
}
