// Stand-in for Pixel Crushers' Dialogue System: the static facade of the Dialogue Manager.
using UnityEngine;

namespace PixelCrushers.DialogueSystem
{
    // There is no database of lines: a conversation stays active until StopConversation is called.
    public static class DialogueManager
    {
        private static DialogueSystemController controller = new DialogueSystemController();
        private static Transform conversationActor;

        // Host.Reset forgets the active conversation and the listeners.
        static DialogueManager()
        {
            Host.Resetting += () =>
            {
                controller = new DialogueSystemController();
                conversationActor = null;
                isConversationActive = false;
                lastConversationStarted = null;
            };
        }

        public static DialogueSystemController instance => controller;

        public static bool isConversationActive { get; private set; }

        public static string lastConversationStarted { get; private set; }

        public static void StartConversation(string title, Transform actor = null, Transform conversant = null)
        {
            if (isConversationActive)
            {
                Debug.LogWarning("Dialogue System: conversation '" + lastConversationStarted + "' is active; not starting '" + title + "'.");
                return;
            }
            isConversationActive = true;
            lastConversationStarted = title;
            conversationActor = actor;
            controller.RaiseConversationStarted(actor);
        }

        public static void StopConversation()
        {
            if (!isConversationActive)
            {
                return;
            }
            isConversationActive = false;
            Transform actor = conversationActor;
            conversationActor = null;
            controller.RaiseConversationEnded(actor);
        }

        // Sets the current language and rewrites every enabled LocalizeUI.
        public static void SetLanguage(string language)
        {
            Localization.Language = language;
            LocalizeUI.UpdateAll();
        }

        // Runs the sequence's commands on a new sequencer object, which goes when all have stopped.
        public static Sequencer PlaySequence(string sequence)
        {
            var sequencerObject = new GameObject("Sequencer");
            Object.DontDestroyOnLoad(sequencerObject);
            Sequencer sequencer = sequencerObject.AddComponent<Sequencer>();
            sequencer.PlaySequence(sequence);
            return sequencer;
        }

        // No database holds defaults: the variables are cleared.
        public static void ResetDatabase()
        {
            Lua.ClearVariables();
        }
    }
}
