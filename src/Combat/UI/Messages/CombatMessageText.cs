/*
 * Drives a single popup message: FeedText sets the text and fires the popup trigger, while
 * LaunchAsIs fires it and keeps the prefab's own text.
 */
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;

namespace Vellezo.Rlcs.Combat.UI.Messages
{
    public class CombatMessageText : MonoBehaviour
    {
        [SerializeField]
        private Animator animator;

        [SerializeField]
        private Text messageText;

        [SerializeField]
        private string popupTrigger;
        private int popupHash;


        public void FeedText(string text)
        {
            this.messageText.text = text;
            this.animator.SetTrigger(this.popupHash);
        }

        public void LaunchAsIs()
        {
            this.animator.SetTrigger(this.popupHash);
        }

        private void Awake()
        {
            // The trigger name is hashed once here. The animator's PopupDestroyer gets this
            // object, so leaving its state destroys the whole message.
            this.popupHash = Animator.StringToHash(this.popupTrigger);
            var destroyer = this.animator.GetBehaviour<PopupDestroyer>();
            destroyer.Container = this.gameObject;
        }

        private void OnDisable()
        {
            // Destroys the message as soon as it is disabled, such as when a parent is
            // deactivated.
            Destroy(this.gameObject);
        }

        private void OnValidate()
        {
        }
    }
}
