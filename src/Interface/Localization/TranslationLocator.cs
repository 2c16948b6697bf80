namespace Vellezo.Rlcs.Interface.Localization {
    /// <summary>
    /// Locator for the localizer to use.
    /// </summary>
    internal static class TranslationLocator {
        /// <summary>
        /// Localizer being used.
        /// </summary>
        private static ILocalizer translator;

        /// <summary>
        /// Localizer being used.
        /// </summary>
        public static ILocalizer Translator => translator;

        /// <summary>
        /// Provides a localizer to locate.
        /// </summary>
        /// <param name="localizer">Localizer to locate.</param>
        internal static void Provide(ILocalizer localizer) {
            // Replaces any previous localizer. Translator is null until this is called, so it must
            // be provided before any lookup.
            translator = localizer;
        }
    }
}
