using Vellezo.Rlcs.Management.LevelLoading;

namespace Vellezo.Rlcs.Interface.UInput {
    /// <summary>
    /// Locator for the input listener tracker.
    /// </summary>
    public class InputListenerTrackerLocator {
        /// <summary>
        /// Current input listener tracker.
        /// </summary>
        private static IInputListenerTracker currentTracker;

        /// <summary>
        /// Current input listener tracker.
        /// </summary>
        public static IInputListenerTracker Tracker => currentTracker;

        /// <summary>
        /// Provides an input listener tracker.
        /// </summary>
        /// <param name="tracker">Input listener tracker to register</param>
        public static void ProvideTracker(IInputListenerTracker tracker) {
            // Replaces any previous tracker. Tracker is null until this runs, and InputListener
            // uses it in OnEnable, so provide it before any listener is enabled.
            currentTracker = tracker;
        }
    }
}
