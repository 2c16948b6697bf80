/*
 * Writes the long sword, polearm and axe/mace skill values into their text fields through
 * UIHelper.SetText. The primary skills are shown by DisplaySkills, from the same skill set.
 */
using Vellezo.Rlcs.Characters.Skills;
using Vellezo.Rlcs.Utils;
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Rlcs.Characters.UI
{
    public class DisplaySecondarySkills : MonoBehaviour
    {
        [Header("Secondary skills")]
        [SerializeField]
        Text txtLongSword;
        [SerializeField]
        Text txtPolearm;
        [SerializeField]
        Text txtAxeMace;


        public void Refresh(ISkillSet skills)
        {
            UIHelper.SetText(txtLongSword, skills.LongSword);
            UIHelper.SetText(txtPolearm, skills.Polearm);
            UIHelper.SetText(txtAxeMace, skills.AxeMace);

        }

        private void OnValidate()
        {

        }
    }
}
