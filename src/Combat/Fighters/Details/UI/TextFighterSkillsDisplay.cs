/*
 * Text-based skills display: each setter writes one integer into its own field through
 * UIHelper.SetText. It stands behind the same IFighterSkillsDisplay interface as the slider
 * display.
 */
using Vellezo.Rlcs.Utils;
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Rlcs.Combat.Fighters.Details.UI
{
    public class TextFighterSkillsDisplay : MonoBehaviour, IFighterSkillsDisplay
    {
        [SerializeField]
        private Text txtWeaponSkill;

        [SerializeField]
        private Text txtDefenseSkill;

        [SerializeField]
        private Text txtThrowingSkill;

        /// <summary>
        /// Values arrive already rounded by FighterSkillsDisplayContainer.
        /// </summary>
        public void SetWeaponSkill(int skillValue)
        {
            UIHelper.SetText(txtWeaponSkill, skillValue);
        }

        public void SetDefenseSkill(int skillValue)
        {
            UIHelper.SetText(txtDefenseSkill, skillValue);
        }

        public void SetThrowingSkill(int skillValue)
        {
            UIHelper.SetText(txtThrowingSkill, skillValue);
        }

        #region Private Methods

        private void OnValidate()
        {
        }

        #endregion Private Methods
    }
}
