/*
 * Keeps a UI Toggle and the VSync player preference in sync. On Start the toggle shows the stored
 * value, which defaults to on when the key is missing. Each later change sets the quality setting
 * to one or zero frames of sync and saves the choice.
 */
using System;
using Vellezo.Rlcs.Rng;
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Rlcs.Assets.Scripts.Options.UI {
    [RequireComponent(typeof(Toggle))]
    public class ToggleVSync : MonoBehaviour {
#pragma warning disable 649

        [SerializeField, Tooltip("VSync option name in player preferences")]
        private string vsyncOptionName;

#pragma warning restore 649

        private Toggle tglVSync;

        private void Awake() {
            tglVSync = GetComponent<Toggle>();
        }

        private void Start() {
            // The toggle is set before the listener is attached, so this first assignment does not
            // call VSyncChanged or write the preference back.
            tglVSync.isOn = PlayerPrefs.GetInt(vsyncOptionName, 1) == 1;
            tglVSync.onValueChanged.AddListener(VSyncChanged);
        }

        private void VSyncChanged(bool value) {
            QualitySettings.vSyncCount = value ? 1 : 0;
            // Convert.ToInt32 turns true into 1 and false into 0, which matches the "== 1" test in
            // Start.
            PlayerPrefs.SetInt(vsyncOptionName, Convert.ToInt32(value));
        }

        private void OnValidate() {
        }

    }
}
