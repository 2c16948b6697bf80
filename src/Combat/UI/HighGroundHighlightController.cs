/*
 * Turns a high-ground localization key into a localized alert and, through the alert's callback,
 * plays the environment slope highlight and the player's stance highlight.
 */
using Vellezo.Rlcs.Management.Alerts;
using Vellezo.Rlcs.Interface.Localization;
using UnityEngine;
using UnityEngine.Events;

namespace Vellezo.Rlcs.Combat.UI
{
    public class HighGroundHighlightController : MonoBehaviour
    {
        [SerializeField]
        private HighGroundHighlighter environmentSlopeHighlighter;
        [SerializeField]        
        private FighterPlacement playerFighterPlacement;
        [Space(10)]
        [SerializeField]
        private float alertForcedDisplayTime;

        public void Highlight(string highGroundLocKey)
        {            
            // Null, empty or whitespace keys dispatch nothing, so no highlight plays.
            if(!string.IsNullOrWhiteSpace(highGroundLocKey))
                AlertDispatcher.Dispatch(TranslationLocator.Translator.LocalizeKey(highGroundLocKey), HighlightHighGround, alertForcedDisplayTime);
        }

        private void HighlightHighGround()
        {
            environmentSlopeHighlighter.LaunchHighlighter();                    
            // The placement may return no stance highlighter, in which case only the slope
            // highlight plays.
            playerFighterPlacement.GetStanceHighlighter()?.LaunchHighlighter();
        }
        #region Unity Stuff
        private void OnValidate()
        {
        }
        #endregion
    }
}
