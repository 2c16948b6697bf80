namespace Vellezo.Rlcs.Inventory.Penalties {
    /// <summary>
    /// Null penalty class.
    /// </summary>
    internal class NullEqPenaltyApplier : IEqPenaltyApplier {
        /// <summary>
        /// Awareness penalty.
        /// </summary>
        public int AwarenessPenalty => 0;

        /// <summary>
        /// Quickness penalty.
        /// </summary>
        public int QuicknessPenalty => 0;
    }
}
