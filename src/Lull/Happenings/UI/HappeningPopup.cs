/*
 * Popup that shows a line of text and, when its button is clicked, hides itself and runs the
 * launcher set beforehand. Open and SetNarrationLauncher are separate calls, so the launcher must
 * be set before the click to take effect.
 */
using Vellezo.Rlcs.Dialogue;
using PixelCrushers.DialogueSystem;
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Rlcs.Lull.Happenings.UI
{
    public class HappeningPopup : MonoBehaviour
    {
        [SerializeField] private Button narrationTrigger;
        [SerializeField] private Text triggerText;

        private IHappeningLauncher narrationLauncher;

        public void Open(string localizedText)
        {
            triggerText.text = localizedText;
            gameObject.SetActive(true);
        }

        public void Close()
        {
            gameObject.SetActive(false);
        }

        public void SetNarrationLauncher(IHappeningLauncher narrationLauncher)
        {
            this.narrationLauncher = narrationLauncher;
        }

        private void Awake()
        {
            narrationTrigger.onClick.AddListener(Launch);
        }

        /// <summary>
        /// Closing comes first and happens even with no launcher, so the button always dismisses
        /// the popup.
        /// </summary>
        private void Launch()
        {
            Close();
            
            if (narrationLauncher != null)
            {
                narrationLauncher.Launch();
                // Clearing the launcher after it runs means a later click launches nothing until a
                // new one is set.
                narrationLauncher = null;
            }
        }

        private void OnValidate()
        {
        }
    }
}
