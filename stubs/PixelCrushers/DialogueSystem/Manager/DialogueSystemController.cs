// Stand-in for Pixel Crushers' Dialogue System: the Dialogue Manager's events (DialogueManager.instance).
using System;
using UnityEngine;

namespace PixelCrushers.DialogueSystem
{
    public class DialogueSystemController
    {
        // Both pass the conversation's actor (may be null).
        public event Action<Transform> conversationStarted;

        public event Action<Transform> conversationEnded;

        internal void RaiseConversationStarted(Transform actor)
        {
            conversationStarted?.Invoke(actor);
        }

        internal void RaiseConversationEnded(Transform actor)
        {
            conversationEnded?.Invoke(actor);
        }
    }
}
