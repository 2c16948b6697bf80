/*
 * Spawns a child instance of the message text prefab for each published string and feeds it the
 * text, which also fires its popup animation.
 */
using UnityEngine;
using UnityEngine.Serialization;

namespace Vellezo.Rlcs.Combat.UI.Messages
{
    public class CombatMessage : MonoBehaviour
    {
        [SerializeField]
        private CombatMessageText messagePrefab;

        public void PublishMessage(string message)
        {
            CombatMessageText mp = GameObject.Instantiate(this.messagePrefab, transform);
            mp.FeedText(message);
        }

        private void OnValidate()
        {
        }
    }
}
