/*
 * Decides whether equipment must be unlocked at the current point.
 */
namespace Vellezo.Rlcs.Battle.Equipment {
    public interface IEqLockChooser {
        bool IsUnlockRequired();
    }
}
