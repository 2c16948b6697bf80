/*
 * Holds a single shared scene changer, game persistence service and context overseer. The Provide
 * methods set each one and the matching static properties read it back. A property returns null
 * until its Provide call has run, so providers must be set before any consumer, such as
 * BattlePersistence.Awake, reads them.
 */
namespace Vellezo.Rlcs.Management {
    using Vellezo.Rlcs.Management.Persistence;

    public static class GameManagementLocator {
        private static ISceneChanger currentSceneChanger;
        private static IGamePersistence currentGamePersistence;
        private static IGameContextOverseer currentGameContextOverseer;

        public static ISceneChanger SceneChanger {
            get {
                return currentSceneChanger;
            }
        }

        public static IGamePersistence GamePersistence {
            get {
                return currentGamePersistence;
            }
        }

        public static IGameContextOverseer GameContextOverseer {
            get {
                return currentGameContextOverseer;
            }
        }

        /// <summary>
        /// Each Provide call replaces the earlier provider outright, and passing null clears it.
        /// </summary>
        public static void ProvideSceneChanger(ISceneChanger sceneChanger) {
            currentSceneChanger = sceneChanger;
        }

        public static void ProvideGamePersistence(IGamePersistence gamePersistence) {
            currentGamePersistence = gamePersistence;
        }

        public static void ProvideGameContextOverseer(IGameContextOverseer gameContextOverseer) {
            currentGameContextOverseer = gameContextOverseer;
        }
    }
}
