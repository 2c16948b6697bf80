using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Rlcs.Characters.UI
{
    public class TextAttributesDisplay : MonoBehaviour, IAttributesDisplay
    {
        [SerializeField, Autohook] private Text txtStrength;
        [SerializeField, Autohook] private Text txtEndurance;
        [SerializeField, Autohook] private Text txtConstitution;
        [SerializeField, Autohook] private Text txtQuickness;
        [SerializeField, Autohook] private Text txtCoordination;
        [SerializeField, Autohook] private Text txtCharisma;
        [SerializeField, Autohook] private Text txtAwareness;
        [SerializeField, Autohook] private Text txtIntellect;

        [SerializeField] private Color eqPenaltyColor;

        public void SetStrength(int value)
        {
            SetText(txtStrength, value);
        }

        public void SetEndurance(int value)
        {
            SetText(txtEndurance, value);
        }

        public void SetConstitution(int value)
        {
            SetText(txtConstitution, value);
        }

        public void SetQuickness(int value, int valuePlain)
        {
            SetEqInfluencedText(txtQuickness, value, valuePlain);
        }

        public void SetCoordination(int value)
        {
            SetText(txtCoordination, value);
        }

        public void SetCharisma(int value)
        {
            SetText(txtCharisma, value);
        }

        public void SetAwareness(int value, int valuePlain)
        {
            SetEqInfluencedText(txtAwareness, value, valuePlain);
        }

        public void SetIntellect(int value)
        {
            SetText(txtIntellect, value);
        }

        public void HideNonCombatAttributes()
        {
            txtIntellect.gameObject.SetActive(false);
            txtCharisma.gameObject.SetActive(false);
        }

        private void SetEqInfluencedText(Text txtAttr, int value, int valuePlain)
        {
            if (value < valuePlain) {
                txtAttr.color = eqPenaltyColor;
            }

            SetText(txtAttr, value);
        }

        private void SetText(Text txtAttr, int value)
        {
            Utils.UIHelper.SetText(txtAttr, value);
        }

        #region Editor Only

        #if UNITY_EDITOR

        private void OnValidate()
        {
            Autohooker.Validate(this);
        }

        #endif

        #endregion
    }
}
