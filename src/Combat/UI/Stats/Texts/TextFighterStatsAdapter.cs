/*
 * Shows a character's health, stance and fatigue as text. LoadCharacter fills all three texts at
 * once and subscribes to the matching stat events, and each handler re-reads its stat from the
 * current character. Stance is formatted by ReadableValue, while health and fatigue are printed as
 * numbers.
 */
using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.Utils;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Rlcs.Combat.UI.Stats.Texts
{
    public class TextFighterStatsAdapter : MonoBehaviour, IFighterStatsAdapter
    {
        [SerializeField]
        private Text healthText;

        [SerializeField]
        private Text stanceText;

        [SerializeField]
        private Text fatigueText;

        private ICharacter currentCharacter;

        public void LoadCharacter(ICharacter character)
        {
            currentCharacter = character;
            RefreshHealth();
            RefreshStance();
            RefreshFatigue();
            // The texts are filled before subscribing, so they are correct even if no change event
            // ever fires.
            character.Stats.HealthChanged += Stats_HealthChanged;
            character.Stats.StanceChanged += Stats_StanceChanged;
            character.Stats.FatigueChanged += Stats_FatigueChanged;
        }

        public void UnloadCharacter()
        {

            // Unsubscribing goes through currentCharacter, so this must follow a LoadCharacter.
            // Stance and fatigue texts are cleared, while the health text keeps its last value.
            currentCharacter.Stats.HealthChanged -= Stats_HealthChanged;
            currentCharacter.Stats.StanceChanged -= Stats_StanceChanged;
            currentCharacter.Stats.FatigueChanged -= Stats_FatigueChanged;
            stanceText.text = string.Empty;
            fatigueText.text = string.Empty;
            currentCharacter = null;
        }

        private void Stats_HealthChanged(object sender, int e)
        {
            RefreshHealth();
        }
        private void Stats_StanceChanged(object sender, float e)
        {
            RefreshStance();
        }
        private void Stats_FatigueChanged(object sender, EventArgs e)
        {
            RefreshFatigue();
        }

        private void RefreshHealth()
        {
            healthText.text = currentCharacter.Stats.Health.ToString();
        }
        private void RefreshStance()
        {
            stanceText.text = ReadableValue.ReadableStance(currentCharacter.Stats.Stance, false);
        }
        private void RefreshFatigue()
        {
            fatigueText.text = currentCharacter.Stats.Fatigue.ToString();
        }

        private void OnValidate()
        {
        }
    }
}
