using Vellezo.Rlcs.Management.Persistence;

namespace Vellezo.Rlcs.GameOver
{
    /// <summary>
    /// Enforces the game over by erasing the saved game, so that a finished game cannot be continued.
    /// </summary>
    public class GameEraser : IGameOverEnforcer
    {
        /// <summary>
        /// The saved game is erased when the game over is enforced, so it cannot be continued
        /// afterwards.
        /// </summary>
        private IGamePersistence gamePersistence;

        public GameEraser(IGamePersistence gamePersistence)
        {
            this.gamePersistence = gamePersistence;
        }

        public void Enforce()
        {
            // Erases the saved game so that a finished game cannot be loaded and continued.
            gamePersistence.Erase();
        }
    }
}
