/*
 * Counts the enhancement points spent against a fixed total and tells listeners each time the
 * spent amount is set.
 */
using System;

namespace Vellezo.Rlcs.Characters.Enhancement
{
    /// <summary>
    /// Keeps the enhancement points spent out of the total.
    /// </summary>
    public class EnhancementPointsTracker : IEnhancementPointsTracker
    {
        private int total;
        private int spent;

        public event EventHandler Changed;

        public EnhancementPointsTracker(int total)
        {
            this.total = total;
        }

        public int Total { get => total; }
        public int Remaining { get => total - spent; }

        public int Spent
        {
            get => spent;
            set
            {
                // Every set raises Changed, even one that leaves the value as it was. Spending and
                // refunding are both done through this setter.
                spent = value;
                Changed?.Invoke(this, EventArgs.Empty);
            }
        }
    }
}
