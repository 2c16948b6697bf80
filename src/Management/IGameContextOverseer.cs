using Vellezo.Rlcs.Common;

namespace Vellezo.Rlcs.Management
{
    /// <summary>
    /// Monitors the context of the game switching back and forth during the execution of a sceneLevel, between gameplay and inventory management.
    /// 
    /// PATTERNS: SINGLETON
    /// </summary>
    public interface IGameContextOverseer
    {
        /// <summary>
        /// Each kind of controller has one slot. The Unregister methods take no argument, so they
        /// clear whatever is registered.
        /// </summary>
        void BackToPreviousContext();
        void RegisterForagingController(IGameContextController foragingController);
        void RegisterSecondaryUIController(IGameContextController secondaryUIController);
        void UnregisterForagingController();
        void UnregisterSecondaryUIController();
    }
}
