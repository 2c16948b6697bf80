/*
 * Shows weapon, defense and throwing values on three sliders, whose range is set in Awake from the
 * configured character minimum and maximum.
 */
using Vellezo.Rlcs.Combat.Settings;
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Rlcs.Combat.Fighters.Details.UI
{
    public class SliderFighterSkillsDisplay : MonoBehaviour, IFighterSkillsDisplay
    {
        [Header("Sliders")]
        [SerializeField]
        private Slider sldWeaponSkill;

        [SerializeField]
        private Slider sldDefenseSkill;

        [SerializeField]
        private Slider sldThrowingSkill;

        [Space(10)]
        [Header("Configuration")]
        [SerializeField]
        private CharacterLimitsSettings characterLimits;

        /// <summary>
        /// Receives the attack score already rounded by FighterSkillsDisplayContainer.
        /// </summary>
        public void SetWeaponSkill(int skillValue)
        {
            sldWeaponSkill.value = skillValue;
        }

        public void SetDefenseSkill(int skillValue)
        {
            sldDefenseSkill.value = skillValue;
        }

        public void SetThrowingSkill(int skillValue)
        {
            sldThrowingSkill.value = skillValue;
        }

        #region Private Methods

        private void SetSlider(Slider sldSkill, int value)
        {
            sldSkill.value = value;
        }

        /// <summary>
        /// Bounds are set in Awake so they exist before any skill value arrives. Unity's Slider
        /// clamps an assigned value to its range, so with limits of 0 to 100 a value of 120 shows
        /// as 100.
        /// </summary>
        private void Awake()
        {
            InitSlider(sldWeaponSkill);
            InitSlider(sldDefenseSkill);
            InitSlider(sldThrowingSkill);
        }

        private void InitSlider(Slider sldSkill)
        {
            sldSkill.minValue = characterLimits.MinValue;
            sldSkill.maxValue = characterLimits.MaxValue;
        }

        private void OnValidate()
        {
        }

        #endregion Private Methods
    }
}
