/*
 * Shows the localized game over text chosen from the reason given to InitGameOver, and hands
 * control to the player's game over handling when the close button is clicked. Awake wires the
 * close button when the screen is instantiated, before the caller initializes the text.
 */
using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.Interface.Localization;
using Vellezo.Rlcs.Management.Persistence.Data;
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Rlcs.GameOver
{
    /// <summary>
    /// The game over screen: tells how the game ended, and on close hands over to the player's Hall of Fame handler.
    /// </summary>
    public class GameOverMaster : MonoBehaviour
    {
        [Tooltip("Text describing how the game ended")]
        [SerializeField]
        private Text txtGameOver;

        [SerializeField]
        private Button btnClose;

        [Header("Data Containers")]
        [Tooltip("Localization key used when the player was killed")]
        [SerializeField]
        private string killedLocKey;
        [Tooltip("Localization key used when the player retired")]
        [SerializeField]
        private string retiredLocKey;
        [Tooltip("Localization key used when the player won the game")]
        [SerializeField]
        private string wonLocKey;
        [Tooltip("Localization key used when the player reached the end of the demo")]
        [SerializeField]
        private string wonDemoLocKey;

        public void InitGameOver(SavedGameOverReason gameOverReason)
        {
            // Killed is the default: any reason not matched below, including Killed itself, uses
            // the killed text.
            string gameOverLocKey = killedLocKey;

            switch (gameOverReason)
            {
                case SavedGameOverReason.Retired:
                    gameOverLocKey = retiredLocKey;
                    break;
                case SavedGameOverReason.Won:
                    gameOverLocKey = wonLocKey;
                    break;
                case SavedGameOverReason.WonDemo:
                    gameOverLocKey = wonDemoLocKey;
                    break;
            }

            // The localized key is resolved once at initialization, so the text does not change if
            // the language is switched while the screen is open.
            txtGameOver.text = TranslationLocator.Translator.LocalizeKey(gameOverLocKey);
        }

        private void Close()
        {
            // Close neither hides nor destroys this screen. What happens next is left to the
            // player's handler.
            PlayerLocator.GetPlayer().HandleGameOverScreenClose();
        }

        private void Awake()
        {
            btnClose.onClick.AddListener(Close);
        }
    }
}
