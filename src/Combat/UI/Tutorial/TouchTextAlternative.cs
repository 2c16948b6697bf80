/*
 * Switches a tutorial text to its touch-device wording by assigning the configured
 * alternateTextLocKey string to the text unchanged.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Rlcs.Combat.UI.Tutorial
{
    public class TouchTextAlternative : MonoBehaviour
    {
        [SerializeField]
        private Text txtWithAlternative;

        [SerializeField]
        private string alternateTextLocKey;

        public void SetAlternative()
        {
            txtWithAlternative.text = alternateTextLocKey;
        }
    }
}
