/*
 * Keeps a bounded history of combat log lines. On Awake it subscribes to the static log-message
 * event and appends each message to a size-limited chain. The chain is exposed for display and
 * cleared when combat finishes. OnDestroy unsubscribes so that the static event stops referencing
 * this component.
 */
namespace Vellezo.Rlcs.Combat.Messages {
    using System.Collections.Generic;
    using Common.Collections;
    using Common.MessagesLogging;
    using Vellezo.Rlcs.Combat.CustomEvents;
    using Vellezo.Rlcs.Combat.UI;
    using UnityEngine;

    public class CombatLog : MonoBehaviour, ILogMessagesContainer, IFinishCombatListener {
        [SerializeField]
        [Tooltip("How many messages are kept in memory")]
        private int messageStackSize;

        /// <summary>
        /// Stays null until Awake creates it with the inspector size.
        /// </summary>
        private LimitedSizeChain<string> messages;

        void Awake() {
            this.messages = new LimitedSizeChain<string>(messageStackSize);

            CombatMessageStream.LogMessage += CombatMessageStream_LogMessage;
        }

        void OnDestroy() {
            CombatMessageStream.LogMessage -= CombatMessageStream_LogMessage;
        }

        /// <summary>
        /// Returns the live chain itself, so readers see later appends and the clear.
        /// </summary>
        public IEnumerable<string> Messages
        {
            get
            {
                return this.messages;
            }
        }

        public void OnCombatFinished() {
            this.messages.Clear();
        }

        private void CombatMessageStream_LogMessage(object sender, ActionMessageEventArgs e) {
            this.messages.Append(e.Message);
        }
    }
}
