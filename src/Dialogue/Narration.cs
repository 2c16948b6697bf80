/*
 * A project asset that names one conversation of the dialogue database by its title;
 * StartNarration asks the Dialogue System's DialogueManager to start that conversation by the
 * stored title.
 */
using PixelCrushers.DialogueSystem;
using UnityEngine;

namespace Vellezo.Rlcs.Dialogue
{
    /// <summary>
    /// A Dialogue System conversation, told to the player.
    /// </summary>
    [CreateAssetMenu(fileName = "Narration", menuName = "Rlcs/Dialogue/Narration")]
    public class Narration : ScriptableObject
    {
        [SerializeField, Tooltip("Title of the conversation in the dialogue database")]
        private string conversationName;

        public string ConversationName => conversationName;

        public void StartNarration()
        {
            DialogueManager.StartConversation(conversationName);
        }
    }
}
