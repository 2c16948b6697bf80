/*
 * Tracks whether a penalty applies, fed by hits and by time ticks that report whether the fighter
 * was attacked.
 */
namespace Vellezo.Rlcs.Combat.Fighters.Details.Reach
{
    public interface IEnclosedExemptPenaltyTracker
    {
        bool IsUnderPenalty { get; }

        void Hit();
        void TimeTick(bool wasAttackedSinceLastAction);
    }
}
