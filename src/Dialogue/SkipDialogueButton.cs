/*
 * Makes the button stop the current conversation when clicked, locks it at the start of each
 * conversation, and unlocks it only when EnableSkip is called.
 */
using PixelCrushers.DialogueSystem;
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Rlcs.Dialogue
{
    /// <summary>
    /// Button that skips the rest of the conversation, once the conversation allows it.
    /// </summary>
    public class SkipDialogueButton : MonoBehaviour
    {
        [SerializeField]
        private Button btnSkip;

        public void EnableSkip()
        {
            btnSkip.interactable = true;
        }

        private void Awake()
        {
            // The listener is added once in Awake rather than in OnEnable, so disabling and
            // re-enabling the object does not register StopConversation a second time.
            btnSkip.onClick.AddListener(DialogueManager.StopConversation);
        }

        private void OnEnable()
        {
            DialogueManager.instance.conversationStarted += DialogueManager_ConversationStarted;
        }

        private void OnDisable()
        {
            DialogueManager.instance.conversationStarted -= DialogueManager_ConversationStarted;
        }

        private void DialogueManager_ConversationStarted(Transform actor)
        {
            // Every new conversation begins unskippable until EnableSkip runs again.
            btnSkip.interactable = false;
        }
    }
}
