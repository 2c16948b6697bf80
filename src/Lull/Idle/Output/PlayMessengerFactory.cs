/*
 * Scene component that holds the play game's inspector-set message key and its value-change and
 * money templates. It creates a separate PlayMessenger for each call, so reports never share a
 * line list.
 */
using Vellezo.Rlcs.Dialogue.Messages;
using UnityEngine;
using static UnityEngine.Debug;

namespace Vellezo.Rlcs.Lull.Idle.Output
{
    public class PlayMessengerFactory : MonoBehaviour
    {
        [SerializeField]
        [Tooltip("Output message to display")]
        private string message;

        [SerializeField]
        [Tooltip("Value alteration messages template")]
        private AlteredValueTemplate alteredValueMessageTpl;

        [SerializeField]
        [Tooltip("Money change messages template")]
        private MoneyMessageTemplate moneyMessageTemplate;

        /////////////////////////////////////////////////////////////

        public PlayMessenger MakeMessenger()
        {
            // The arguments follow the constructor's order: key, value-change template, money
            // template.
            return new PlayMessenger(message, alteredValueMessageTpl,
                moneyMessageTemplate);
        }

        /////////////////////////////////////////////////////////////

        #region Debug

        private void OnValidate()
        {
        }

        #endregion
    }
}
