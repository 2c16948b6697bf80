/*
 * Spawns a child copy of the message prefab and fires its popup animation without replacing its
 * text, so the prefab's own text is shown.
 */
using UnityEngine;

namespace Vellezo.Rlcs.Combat.UI.Messages
{
    public class SeriouslyWoundedPopup : MonoBehaviour
    {
        [SerializeField]
        [Tooltip("Prefab of the messages to display")]
        private CombatMessageText messagePrefab;

        public void Popup()
        {

            CombatMessageText mp = GameObject.Instantiate(this.messagePrefab, transform);
            mp.LaunchAsIs();
        }

        private void OnValidate()
        {
        }
    }
}
