/*
 * Binds a UI toggle to the stored phalanx-hint preference. Start shows the saved value, and later
 * user changes enable or disable the hints through the options wrapper.
 */
using Vellezo.Rlcs.Options;
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Rlcs.Combat.UI.Tutorial
{
    [RequireComponent(typeof(Toggle))]
    public class PhalanxHintsToggle : MonoBehaviour
    {
        [SerializeField]
        private PrefCombatOptionsWrapper optionsWrapper;

        private Toggle tglActivatePhalanxHints;

        private void Awake()
        {
            tglActivatePhalanxHints = GetComponent<Toggle>();
        }

        private void Start()
        {
            // The value is assigned before the listener is added, so loading the saved state does
            // not write the preference back.
            tglActivatePhalanxHints.isOn = optionsWrapper.IsPhalanxHintsEnabled();
            tglActivatePhalanxHints.onValueChanged.AddListener(PhalanxHintsSettingChanged);
        }

        private void PhalanxHintsSettingChanged(bool value)
        {
            if(value)
            {
                optionsWrapper.EnablePhalanxHints();
                return;
            }

            optionsWrapper.DisablePhalanxHints();
        }

        void OnValidate()
        {

        }
    }
}
