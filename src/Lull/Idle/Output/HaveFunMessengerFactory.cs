/*
 * Scene component that holds HaveFun's inspector-set message key and its value-change and money
 * templates, and creates a new HaveFunMessenger with them on each call.
 */
using Vellezo.Rlcs.Dialogue.Messages;
using UnityEngine;
using static UnityEngine.Debug;

namespace Vellezo.Rlcs.Lull.Idle.Output
{
    public class HaveFunMessengerFactory : MonoBehaviour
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

        public HaveFunMessenger MakeHaveFunMessenger()
        {
            // The argument order matches the constructor: key, value-change template, money
            // template.
            return new HaveFunMessenger(message,
                alteredValueMessageTpl, moneyMessageTemplate);
        }

        /////////////////////////////////////////////////////////////

        #region Debug

        private void OnValidate()
        {
        }

        #endregion
    }
}
