/*
 * Instantiates message texts as children of this object and remembers each one, so Clear can
 * destroy all of them at once.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Rlcs.Common.UI
{
    /// <summary>
    /// Holds a list of Text elements, one a message
    /// </summary>
    public class TextContainer : MonoBehaviour
    {
        private readonly List<Text> messages = new List<Text>();

        public void AddMessage(Text messagePrefab, string message)
        {
            Text txtMessage = Instantiate(messagePrefab, transform);
            txtMessage.text = message;
            messages.Add(txtMessage);
        }

        public void Clear()
        {
            foreach (Text txtMessage in messages)
            {
                // Only texts added through AddMessage are destroyed. Other children of this object
                // stay.
                Destroy(txtMessage.gameObject);
            }
            messages.Clear();
        }
    }
}
