/*
 * On Start, marks the demo as finished on the player and then starts the game-over flow with the
 * won-demo reason.
 */
using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.GameOver;
using Vellezo.Rlcs.Management.Persistence.Data;
using UnityEngine;

namespace Vellezo.Rlcs.Demo
{
    public class DemoEnd : MonoBehaviour
    {
        [SerializeField]
        private GameOverMaster gameOverMaster = default;

        private void Start()
        {
            PlayerLocator.GetPlayer().RegisterEndDemo();
            gameOverMaster.InitGameOver(SavedGameOverReason.WonDemo);
        }

        #region Enforce values
        private void OnValidate()
        {
        }
        #endregion
    }
}
