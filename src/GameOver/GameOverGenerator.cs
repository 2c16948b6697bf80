/*
 * Instantiates the game over screen prefab and starts it with the Killed reason, for deaths of the
 * player.
 */
using Vellezo.Rlcs.Management.Persistence.Data;
using UnityEngine;

namespace Vellezo.Rlcs.GameOver
{
    /// <summary>
    /// Generates the game over screen when the player dies.
    /// </summary>
    public class GameOverGenerator : ScriptableObject
    {
        [Tooltip("Template prefab of the game over screen")]
        [SerializeField]
        private GameOverMaster gameOverScreenPrefab;

        public void GenerateGameOver()
        {
            GameOverMaster gameOverScreen = Instantiate(gameOverScreenPrefab);
            // Killed is the only reason passed from here. Other reasons reach the screen only
            // through other callers of InitGameOver.
            gameOverScreen.InitGameOver(SavedGameOverReason.Killed);
        }
    }
}
