/*
 * Shows phalanx-combat hints once. On each PreparedForAction from CombatUI, if the combat is
 * against a phalanx and the hint preference is on, every configured hint key is localized and sent
 * as an alert. The preference is then turned off.
 */
using Vellezo.Rlcs.Interface.Localization;
using Vellezo.Rlcs.Management.Alerts;
using Vellezo.Rlcs.Options;
using UnityEngine;

namespace Vellezo.Rlcs.Combat.UI.Tutorial
{
    public class PhalanxHints : MonoBehaviour
    {
        [SerializeField]
        private CombatUI combatUI;

        [SerializeField]
        private PrefCombatOptionsWrapper optionsWrapper;

        [Space(10)]
        [SerializeField]
        private string[] phalanxHintParts;

        [Space(10)]
        [SerializeField]
        [Tooltip("The hint message is shown for at least this number of seconds")]
        private float showMessageMinTime;

        private void Awake()
        {
            combatUI.PreparedForAction += CombatUI_PreparedForAction;
        }

        private void CombatUI_PreparedForAction(object sender, IContextInfo e)
        {
            // Both conditions are required; other combat types, or an already cleared preference,
            // do nothing.
            if(e.CombatType == CombatType.VsPhalanx && optionsWrapper.IsPhalanxHintsEnabled())
            {
                ILocalizer translator = TranslationLocator.Translator;
                foreach(string hint in phalanxHintParts)
                {
                    // One alert goes out per key, in array order, each with the same minimum
                    // display time. An empty array sends nothing but still clears the preference
                    // below.
                    AlertDispatcher.Dispatch(translator.LocalizeKey(hint), null, showMessageMinTime);
                }

                // Clearing the preference here is what makes the hints appear only in the first
                // qualifying combat until the toggle turns them back on.
                optionsWrapper.DisablePhalanxHints();
            }
        }

        void OnValidate()
        {

        }
    }
}
