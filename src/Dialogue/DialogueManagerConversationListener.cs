using PixelCrushers.DialogueSystem;
using System;
using UnityEngine;

namespace Vellezo.Rlcs.Dialogue
{
    /// <summary>
    /// Sits on the Dialogue Manager and tells whoever waits for it that a conversation has finished.
    /// </summary>
    public class DialogueManagerConversationListener : MonoBehaviour
    {
        public static event EventHandler ConversationFinished;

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
            ConversationFinished?.Invoke(this, EventArgs.Empty);
        }
    }
}
