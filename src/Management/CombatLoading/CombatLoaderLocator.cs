/*
 * Holds one shared combat loader. ProvideCombatLoader replaces it, and CombatLoader returns null
 * until a loader has been provided.
 */
namespace Vellezo.Rlcs.Management.CombatLoading
{
    /// <summary>
    /// Locator.
    /// </summary>
    public static class CombatLoaderLocator
    {
        private static ICombatLoader currentCombatLoader;

        public static ICombatLoader CombatLoader => currentCombatLoader;

        public static void ProvideCombatLoader(ICombatLoader combatLoader) => currentCombatLoader = combatLoader;
    }
}
