/*
 * Shows one alert at a time in a panel and reports when the player dismisses it. OpenAlert marks
 * the panel busy and fills in the text. For a nonzero ForceDisplayTime it also keeps Continue
 * disabled for that many seconds. Clicking Continue runs CloseAlert, which hides the panel, runs
 * the alert's action and then raises Closed.
 */
using Vellezo.Rlcs.Common;
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Vellezo.Rlcs.Alerts.UI {
    public class PanelAlertConsumer : MonoBehaviour {
        [SerializeField]
        private GOActivator alertGO = null;

        [SerializeField]
        private Text txtAlert = null;

        [SerializeField]
        private Button btnContinue = null;

        private UnityAction actionOnClose = null;
        private bool isBusy = false;

        public event EventHandler Closed;

        public bool IsBusy { get => isBusy; private set => isBusy = value; }

        public void OpenAlert(AlertData alertData) {
            IsBusy = true;

            txtAlert.text = alertData.Message;
            actionOnClose = alertData.ActionOnClose;
            alertGO.Activate(true);

            if (!Mathf.Approximately(alertData.ForceDisplayTime, 0f)) {
                StartCoroutine(KeepContinueDisabled(alertData.ForceDisplayTime));
            }
        }

        private void Awake() {
            btnContinue.onClick.AddListener(CloseAlert);
        }

        private void CloseAlert() {
            StopAllCoroutines();
            btnContinue.interactable = true;
            alertGO.Activate(false);
            // The action runs while IsBusy is still true, so any alerts it dispatches are queued
            // rather than opened over this one.
            actionOnClose?.Invoke();
            IsBusy = false;
            Closed?.Invoke(this, null);
        }

        private IEnumerator KeepContinueDisabled(float duration) {
            btnContinue.interactable = false;

            float elapsed = 0f;
            while (elapsed < duration) {
                // Unscaled time keeps the countdown running when Time.timeScale is zero.
                elapsed += Time.unscaledDeltaTime;
                yield return null;
            }

            btnContinue.interactable = true;
        }

        private void OnValidate() {
        }
    }
}
