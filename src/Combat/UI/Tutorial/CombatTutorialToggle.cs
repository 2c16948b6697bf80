/*
 * Binds a UI toggle to the stored combat tutorial preference. Start shows the saved value, and
 * later user changes enable or disable the tutorial through the options wrapper.
 */
using Vellezo.Rlcs.Options;
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Rlcs.Combat.UI.Tutorial
{
    [RequireComponent(typeof(Toggle))]
    public class CombatTutorialToggle : MonoBehaviour
    {
        [SerializeField]
        private PrefCombatOptionsWrapper optionsWrapper;

        private Toggle tglActivateTutorial;

        private void Awake()
        {
            tglActivateTutorial = GetComponent<Toggle>();
        }

        private void Start()
        {
            // The value is assigned before the listener is added, so loading the saved state does
            // not trigger a write back to the preference.
            tglActivateTutorial.isOn = optionsWrapper.IsTutorialEnabled();
            tglActivateTutorial.onValueChanged.AddListener(TutorialSettingChanged);
        }

        private void TutorialSettingChanged(bool value)
        {
            if(value)
            {
                optionsWrapper.EnableTutorial();
                return;
            }

            optionsWrapper.DisableTutorial();
        }

        void OnValidate()
        {

        }
    }
}
