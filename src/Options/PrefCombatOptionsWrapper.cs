/*
 * Stores combat-related player options in PlayerPrefs under key names set on this asset. Combat
 * speed is a float that defaults to 1 when it was never saved. Setting it saves the value and
 * raises CombatSpeedChanged with the new speed. The tutorial, phalanx hint and click-for-details
 * tip flags are stored as ints, with 0 meaning off. Each has its own enable and disable methods
 * and a query.
 */
using System;
using UnityEngine;

namespace Vellezo.Rlcs.Options {
    public class PrefCombatOptionsWrapper : ScriptableObject, ICombatOptionsWrapper {
#pragma warning disable 649
        [SerializeField]
        private string tutorialOptionName;
        [SerializeField]
        private string combatSpeedOptionName;
        [SerializeField]
        private string phalanxHintsOptionName;
        [SerializeField]
        private string clickForDetailsTipName;
#pragma warning restore 649

        public event EventHandler<float> CombatSpeedChanged;
        
        /// <summary>
        /// A missing key reads as speed 1 and is not written. The setter persists the value and
        /// raises the event on every assignment, even when the value has not changed.
        /// </summary>
        public float CurrentCombatSpeed {
            get {
                if (!PlayerPrefs.HasKey(combatSpeedOptionName))
                    return 1;
                return PlayerPrefs.GetFloat(combatSpeedOptionName);
            }
            set {
                PlayerPrefs.SetFloat(combatSpeedOptionName, value);
                CombatSpeedChanged?.Invoke(this, value);
            }
        }

        /// <summary>
        /// When the key is missing it is first written as 1, so a fresh install reports the
        /// tutorial as enabled and the default is saved. Any stored value other than 0 counts as
        /// enabled.
        /// </summary>
        public bool IsTutorialEnabled() {
            if (!PlayerPrefs.HasKey(tutorialOptionName))
                EnableTutorial();
            return PlayerPrefs.GetInt(tutorialOptionName) != 0;
        }

        public void DisableTutorial() {
            PlayerPrefs.SetInt(tutorialOptionName, 0);
        }

        public void EnableTutorial() {
            PlayerPrefs.SetInt(tutorialOptionName, 1);
        }

        /// <summary>
        /// Follows the same pattern as the tutorial flag: a missing key is saved as enabled before
        /// it is read.
        /// </summary>
        public bool IsPhalanxHintsEnabled() {
            if (!PlayerPrefs.HasKey(phalanxHintsOptionName))
                EnablePhalanxHints();
            return PlayerPrefs.GetInt(phalanxHintsOptionName) != 0;
        }

        public void EnablePhalanxHints() {
            PlayerPrefs.SetInt(phalanxHintsOptionName, 1);
        }

        public void DisablePhalanxHints() {
            PlayerPrefs.SetInt(phalanxHintsOptionName, 0);
        }
                
        /// <summary>
        /// Also defaults to enabled and saves that default the first time it is queried.
        /// </summary>
        public bool IsClickForDetailTipEnabled() {
            if (!PlayerPrefs.HasKey(clickForDetailsTipName))
                EnableClickForDetailsTip();
            return PlayerPrefs.GetInt(clickForDetailsTipName) != 0;
        }

        public void EnableClickForDetailsTip() {
            PlayerPrefs.SetInt(clickForDetailsTipName, 1);
        }

        public void DisableClickForDetailsTip() {
            PlayerPrefs.SetInt(clickForDetailsTipName, 0);
        }

        void OnValidate() {

        }
    }
}
