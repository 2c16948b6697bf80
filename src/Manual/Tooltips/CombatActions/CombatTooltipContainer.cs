using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Rlcs.Manual.Tooltips.CombatActions
{
    /// <summary>
    /// The panel of the combat UI that shows the tooltip of an action.
    /// </summary>
    public class CombatTooltipContainer : MonoBehaviour, ICombatTooltipContainer
    {
        [SerializeField]
        private Text txtTitle;

        [SerializeField]
        private Text txtContent;

        public void TurnOn(string title, string content)
        {
            // The texts are set before activation, so the panel never appears showing the previous
            // content.
            txtTitle.text = title;
            txtContent.text = content;
            gameObject.SetActive(true);
        }

        public void TurnOff()
        {
            // Leaves the last texts in place; the next TurnOn replaces them.
            gameObject.SetActive(false);
        }

        private void OnValidate()
        {
        }
    }
}
