/*
 * Plays a transition narration when the scene starts. When a dialogue conversation finishes, it
 * hands control to an end processor, which decides when to load the configured next scene. Awake
 * subscribes to the static ConversationFinished event and OnDestroy unsubscribes, so the static
 * event keeps no handler pointing at a destroyed object.
 */
namespace Vellezo.Rlcs.Management {
    using System;
    using Vellezo.Rlcs.CustomFields;
    using Vellezo.Rlcs.Dialogue;
    using UnityEngine;

    public class Interlude : MonoBehaviour {
        [SerializeField]
        private Narration transitionNarration;
        [SerializeField]
        private SceneField nextScene;

        private IInterludeEndProcessor interludeEndProcessor;

        private void Awake() {
            // Uses a processor component on the same object if one exists; otherwise it falls back
            // to one that loads the next scene immediately.
            this.interludeEndProcessor = GetComponent<IInterludeEndProcessor>() ?? new PlainInterludeEndProcessor();
            DialogueManagerConversationListener.ConversationFinished += this.DialogueManagerConversationListener_ConversationFinished;
        }

        private void Start() {
            this.transitionNarration.StartNarration();
        }

        private void OnDestroy() {
            DialogueManagerConversationListener.ConversationFinished -= this.DialogueManagerConversationListener_ConversationFinished;
        }

        private void DialogueManagerConversationListener_ConversationFinished(object sender, EventArgs e) {
            this.interludeEndProcessor.Process(this.LoadNextScene);
        }

        private void LoadNextScene() {
            GameManagementLocator.SceneChanger.LoadScene(this.nextScene.SceneName);
        }

        private void OnValidate() {
        }
    }
}
