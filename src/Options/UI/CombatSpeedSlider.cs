/*
 * Maps a Slider to three fixed combat speeds taken from the inspector. A normalized position of 1
 * means max speed, 0 means min speed, and any other position means normal speed. On Awake the
 * stored speed places the slider, and each later move writes the matching speed through the combat
 * options asset.
 */
using Vellezo.Rlcs.Utils;
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Rlcs.Options.UI {
    [RequireComponent(typeof(Slider))]
    public class CombatSpeedSlider : MonoBehaviour {
#pragma warning disable 649
        [SerializeField]
        private float minSpeed;
        [SerializeField]
        private float normalSpeed;
        [SerializeField]
        private float maxSpeed;

        [Space(10), Tooltip("Wrapper the player combat preferences"), SerializeField]
        PrefCombatOptionsWrapper combatOptionsWrapper;
#pragma warning restore 649

        private Slider slider;

        private void Awake() {
            this.slider = GetComponent<Slider>();

            float speed = combatOptionsWrapper.CurrentCombatSpeed;
            // For example, with max set to 2 and a stored speed of 2, the slider goes to 1. A
            // stored speed that matches neither max nor min, including the default of 1, puts the
            // slider at the midpoint 0.5.
            slider.normalizedValue = Mathf.Approximately(speed, maxSpeed) ? 1 :
                Mathf.Approximately(speed, minSpeed) ? 0 : 0.5f;
            // The listener is added after the initial placement, so loading the value does not
            // write a speed back.
            slider.onValueChanged.AddListener(AdjustCombatSpeed);
        }

        private void AdjustCombatSpeed(float adjustedSpeed) {
            // The argument is ignored and only normalizedValue is checked. Exact comparison is
            // used, so any position strictly between the ends selects normal speed.
            float speed = slider.normalizedValue == 1 ? maxSpeed :
                slider.normalizedValue == 0 ? minSpeed : normalSpeed;
            combatOptionsWrapper.CurrentCombatSpeed = speed;
        }

        void OnValidate() {

        }
    }
}
