/*
 * Scene component that holds HangAround's inspector-set base message key and value-change
 * template, and turns them into a fresh HangAroundMessenger on each request.
 */
using Vellezo.Rlcs.Dialogue.Messages;
using UnityEngine;
using static UnityEngine.Debug;

namespace Vellezo.Rlcs.Lull.Idle.Output
{
    public class HangAroundMessengerFactory : MonoBehaviour
    {
        [SerializeField]
        [Tooltip("Output message to display")]
        private string message;

        [SerializeField]
        [Tooltip("Value alteration messages template")]
        private AlteredValueTemplate alteredValueMessageTpl;

        /////////////////////////////////////////////////////////////

        public HangAroundMessenger MakeMessenger()
        {
            // The string is a localization key that is localized inside the constructor. Each call
            // returns a separate messenger with its own line list.
            return new HangAroundMessenger(message, alteredValueMessageTpl);
        }

        /////////////////////////////////////////////////////////////

        #region Debug

        private void OnValidate()
        {
        }

        #endregion
    }
}
