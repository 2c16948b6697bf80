/*
 * Shows a fighter's mood value, the only stat it declares.
 */
namespace Vellezo.Rlcs.Combat.Fighters.Details.UI
{
    public interface IStatsDisplay
    {
        void SetMood(int value);
    }
}
