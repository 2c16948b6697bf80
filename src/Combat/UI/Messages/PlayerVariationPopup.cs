/*
 * Shows player-variation messages one at a time, at least messageInterval seconds apart. Each
 * published message starts a coroutine. If another message is on screen, the new one is queued and
 * its coroutine ends. Otherwise a message text is spawned, and the coroutine waits the interval,
 * clears the busy flag and starts the next queued message. MessageQueueEmptied is raised once the
 * queue is empty after a message's interval.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.Dialogue.Messages;

namespace Vellezo.Rlcs.Combat.UI.Messages
{
    public class PlayerVariationPopup : MonoBehaviour
    {
        [SerializeField]
        [Tooltip("Prefab of the messages to display")]
        [Space(10)]
        private CombatMessageText messagePrefab;

        [SerializeField]
        [Tooltip("Minimum time interval between two messages")]
        private float messageInterval;

        private IPlayer player;

        private bool displayingMessage;
        private Queue<string> waitingMessages;

        public event EventHandler MessageQueueEmptied;


        public void PublishMessage(string message)
        {
            this.StartCoroutine(this.DisplayMessage(message));
        }

        private void OnDisable()
        {
            // Clearing the queue and the flag while stopping the coroutines discards pending
            // messages, so a re-enabled popup starts idle and empty.
            this.waitingMessages.Clear();
            this.StopAllCoroutines();
            this.displayingMessage = false;
        }

        private IEnumerator DisplayMessage(string message)
        {
            // With an interval of 2 seconds, three messages published in the same frame appear at
            // about 0, 2 and 4 seconds.
            if (this.displayingMessage)
            {
                this.waitingMessages.Enqueue(message);
                yield break;
            }

            this.displayingMessage = true;
            CombatMessageText mp = GameObject.Instantiate(this.messagePrefab, this.transform);
            mp.FeedText(message);
            yield return new WaitForSeconds(this.messageInterval);
            this.displayingMessage = false;
            this.ProcessNext();
        }

        private void ProcessNext()
        {
            if (this.waitingMessages.Count > 0)
            {
                this.StartCoroutine(this.DisplayMessage(this.waitingMessages.Dequeue()));
                return;
            }

            this.MessageQueueEmptied?.Invoke(this, null);
        }

        private void Awake()
        {
            this.displayingMessage = false;
            this.waitingMessages = new Queue<string>();
        }

        private void OnValidate()
        {
        }
    }
}
