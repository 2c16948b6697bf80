/*
 * Clickable reach icon. SetSprite changes the button's image, and SetTooltipMessage stores a
 * localization key that a click translates and sends to AlertDispatcher.
 */
using Vellezo.Rlcs.Interface.Localization;
using Vellezo.Rlcs.Management.Alerts;
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Rlcs.Combat.Fighters.Details.UI.Reach
{
    [RequireComponent(typeof(Button))]
    public class ReachIcon : MonoBehaviour
    {
        private string tooltipMessage;

        Button btnTooltip;

        public void SetSprite(Sprite newSprite)
        {
            btnTooltip.GetComponent<Image>().sprite = newSprite;
        }

        public void SetTooltipMessage(string newTooltipMessage)
        {
            tooltipMessage = newTooltipMessage;
        }

        #region Private Methods

        /// <summary>
        /// The listener reads tooltipMessage only at click time, so the latest key set is the one
        /// dispatched. SetSprite relies on Awake having cached the button.
        /// </summary>
        private void Awake()
        {
            btnTooltip = GetComponent<Button>();
            btnTooltip.onClick.AddListener(ShowTooltip);
        }

        private void ShowTooltip()
        {
            AlertDispatcher.Dispatch(TranslationLocator.Translator.LocalizeKey(tooltipMessage));
        }

        #endregion Private Methods
    }
}
