/*
 * Binds one skill enhancement to a toggle. Init shows the cost and the initial selection and
 * forwards toggle changes to Select. PointsAvailableChanged refreshes the skill value and whether
 * the toggle can change.
 */
using Vellezo.Rlcs.Characters.Enhancement;
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Rlcs.Characters.UI.Enhancement
{
    public class SkillEnhancementUI : MonoBehaviour, IEnhancementUI
    {
        [SerializeField] private Toggle toggle;
        [SerializeField] private Text txtSkillValue;
        [SerializeField] private Text txtCost;

        private SkillEnhancement enhancement;

        public void Init(SkillEnhancement enhancement)
        {
            this.enhancement = enhancement;

            txtCost.text = enhancement.Cost.ToString();
            // isOn is set before the listener is added, so the initial state is not sent back to
            // Select.
            toggle.isOn = enhancement.Selected;
            toggle.onValueChanged.AddListener(enhancement.Select);

            PointsAvailableChanged();
        }

        public void PointsAvailableChanged()
        {
            txtSkillValue.text = enhancement.EnhancedSkillValue.ToString();
            toggle.interactable = enhancement.Selectable();
        }

        private void OnValidate()
        {
        }
    }
}
