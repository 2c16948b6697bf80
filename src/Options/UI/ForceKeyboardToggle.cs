/*
 * Binds a Toggle to the stored "force keyboard" preference. Start shows the saved state, which is
 * off when nothing has been saved, and each change enables or disables the preference.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Rlcs.Options.UI {
    [RequireComponent(typeof(Toggle))]
    public class ForceKeyboardToggle : MonoBehaviour {
        private Toggle tglForceKeyboard;

        private void Awake() {
            tglForceKeyboard = GetComponent<Toggle>();
        }

        private void Start() {
            // The value is set before the listener is added, so the initial sync does not rewrite
            // the preference.
            tglForceKeyboard.isOn = PrefInputOptionsWrapper.IsForceKeyboardEnabled();
            tglForceKeyboard.onValueChanged.AddListener(ForceKeyboardChanged);
        }

        private void ForceKeyboardChanged(bool value) {
            if (value)
                PrefInputOptionsWrapper.EnableForceKey();
            else
                PrefInputOptionsWrapper.DisableForceKey();
        }
    }
}
