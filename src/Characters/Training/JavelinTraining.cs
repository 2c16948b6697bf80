/*
 * Decides whether a javelin training session raises the character's Javelin skill. SuccessChance
 * chooses among three cases. At or above the configured skill cap the chance is zero. When the
 * skill is at or below Coordination, the non-combat checker computes the chance from Coordination,
 * the skill and the character's stats. Otherwise the base chance is scaled by how much headroom
 * remains. ExecuteTraining logs that chance and rolls against it once.
 */
using Vellezo.Rlcs.Characters.Checks;
using Vellezo.Rlcs.Combat.Settings;
using Vellezo.Rlcs.Rng;
using UnityEngine;

namespace Vellezo.Rlcs.Characters.Training
{
    [CreateAssetMenu(fileName = "JavelinTraining", menuName = "Rlcs/Character/Training/JavelinTraining")]
    public class JavelinTraining : ScriptableObject
    {
        /// <summary>
        /// Only used in the third branch of SuccessChance, where the skill already exceeds
        /// Coordination.
        /// </summary>
        [SerializeField, Range(0f, 1f), Tooltip("Base improvement chance used when the current Skill > Coordination. The higher, the easier")] 
        private float baseImprovementChance;
        [SerializeField] private NonCombatChecker checker;
        [SerializeField] private CharacterLimitsSettings characterLimitsSettings;

        public bool ExecuteTraining(ICharacter playerChar, IRandom random)
        {
            var successChance = SuccessChance(playerChar);
            Debug.Log("Javelin improvement chance " + successChance);
            return random.Roll(successChance);
        }

        public float SuccessChance(ICharacter playerChar)
        {
            var currentJavelinSkill = playerChar.Skills.Javelin;
            var coordination = playerChar.Attributes.Coordination;
            
            if (currentJavelinSkill >= characterLimitsSettings.MaxValue)
            {
                return 0f;
            }
            
            if (currentJavelinSkill <= coordination)
            {
                Debug.Log("Improvement chance is CRD supported");
                return checker.CheckProbability(coordination, currentJavelinSkill, playerChar.Stats);
            }

            // Reaching this line means Coordination < skill < MaxValue, so the denominator is
            // positive and the ratio is below 1. For example, MaxValue 100, Coordination 50 and
            // skill 60 give 40/50 = 0.8 of the base chance. The result falls toward 0 as the skill
            // nears the cap.
            return ((float)(characterLimitsSettings.MaxValue - currentJavelinSkill) / (float)(characterLimitsSettings.MaxValue - coordination)) * baseImprovementChance;
        }
    }
}
