/*
 * Notified when combat is finished.
 */
namespace Vellezo.Rlcs.Combat.UI
{
    public interface IFinishCombatListener
    {
        void OnCombatFinished();
    }
}
