/*
 * Binds a UI toggle to the stored "click for details" tip preference. Start shows the saved value
 * on the toggle, and later user changes write back through the options wrapper.
 */
using Vellezo.Rlcs.Options;
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Rlcs.Combat.UI.Tutorial
{
    [RequireComponent(typeof(Toggle))]
    public class ClickForDetailsToggle : MonoBehaviour
    {
        [SerializeField]
        private PrefCombatOptionsWrapper optionsWrapper;

        private Toggle tglShowClickForDetailsTip;

        private void Awake()
        {
            tglShowClickForDetailsTip = GetComponent<Toggle>();
        }

        private void Start()
        {
            // The saved value is set before the listener is added. Changing isOn fires
            // onValueChanged, so the reverse order would write the preference back while loading
            // it.
            tglShowClickForDetailsTip.isOn = optionsWrapper.IsClickForDetailTipEnabled();
            tglShowClickForDetailsTip.onValueChanged.AddListener(ClickForDetailsSettingChanged);
        }

        private void ClickForDetailsSettingChanged(bool value)
        {
            if(value)
            {
                optionsWrapper.EnableClickForDetailsTip();
                return;
            }

            optionsWrapper.DisableClickForDetailsTip();
        }

        void OnValidate()
        {

        }
    }
}
