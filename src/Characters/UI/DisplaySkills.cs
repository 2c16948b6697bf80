/*
 * Writes the short sword, shield and javelin skill values into their text fields through
 * UIHelper.SetText. PlayerCharacterScreen passes this class the same skill set it passes to
 * DisplaySecondarySkills.
 */
using Vellezo.Rlcs.Characters.Skills;
using Vellezo.Rlcs.Utils;
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Rlcs.Characters.UI
{
    public class DisplaySkills : MonoBehaviour
    {
        [Header("Primary skills")]
        [SerializeField]
        Text txtShortSword;
        [SerializeField]
        Text txtShield;
        [SerializeField]
        Text txtJavelin;


        public void Refresh(ISkillSet skills)
        {
            UIHelper.SetText(txtShortSword, skills.ShortSword);
            UIHelper.SetText(txtShield, skills.Shield);
            UIHelper.SetText(txtJavelin, skills.Javelin);
        }

        private void OnValidate()
        {

        }
    }
}
