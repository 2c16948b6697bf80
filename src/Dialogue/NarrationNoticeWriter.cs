using PixelCrushers.DialogueSystem;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Vellezo.Rlcs.Management.Alerts;

namespace Vellezo.Rlcs.Dialogue
{
    /// <summary>
    /// Collects the notices (gains, improvements...) caused during a narration, and writes them out when it ends.
    /// </summary>
    public class NarrationNoticeWriter : MonoBehaviour
    {
        private readonly List<Func<string>> noticeProducers = new List<Func<string>>();

        /// <summary>
        /// Adds a notice, composed when the narration ends.
        /// </summary>
        public void AddNoticeProducer(Func<string> noticeProducer)
        {
            noticeProducers.Add(noticeProducer);
        }

        private void OnEnable()
        {
            DialogueManager.instance.conversationEnded += DialogueManager_ConversationEnded;
        }

        private void OnDisable()
        {
            DialogueManager.instance.conversationEnded -= DialogueManager_ConversationEnded;
        }

        private void DialogueManager_ConversationEnded(Transform actor)
        {
            List<string> notices = noticeProducers.Select(produce => produce()).ToList();
            noticeProducers.Clear();
            AlertDispatcher.Dispatch(notices);
        }
    }
}
