namespace Vellezo.Rlcs.Combat.Fighters.Details.Reach
{
    /// <summary>
    /// Doesn't track any enclosed exempt penalty status
    /// </summary>
    public class NullEnclosedExemptPenaltyTracker : IEnclosedExemptPenaltyTracker
    {
        /// <summary>
        /// Never under penalty, so Hit and TimeTick have nothing to record.
        /// </summary>
        public bool IsUnderPenalty => false;

        public void Hit()
        {
            return;
        }

        public void TimeTick(bool wasAttackedSinceLastAction)
        {
            return;
        }
    }
}
