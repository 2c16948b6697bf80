using PixelCrushers.DialogueSystem;
using UnityEngine;
using Vellezo.Rlcs.Utils;

namespace Vellezo.Rlcs.Dialogue
{
    /// <summary>
    /// Hides a part of the dialogue UI for the rest of the conversation; it shows again when the next one starts.
    /// </summary>
    public class ShowController : MonoBehaviour
    {
        [SerializeField]
        private CanvasGroup canvasGroup;

        public void Hide()
        {
            CanvasGroupManipulator.Hide(canvasGroup);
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
            CanvasGroupManipulator.Show(canvasGroup);
        }
    }
}
