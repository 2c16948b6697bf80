/*
 * Editor asset grouping the cost and bonus settings of the two skill enhancements, natural
 * swordsman and shield master, which SkillsEnhancementContainer reads when building them.
 */
using UnityEngine;

namespace Vellezo.Rlcs.Characters.Enhancement
{
    public class SkillsEnhancementData : ScriptableObject
    {
        [SerializeField] private SkillEnhancementData naturalSwordsman;

        [SerializeField] private SkillEnhancementData shieldMaster;

        public SkillEnhancementData NaturalSwordsman
        {
            get => naturalSwordsman;
        }

        public SkillEnhancementData ShieldMaster
        {
            get => shieldMaster;
        }

        private void OnValidate()
        {
        }
    }
}
