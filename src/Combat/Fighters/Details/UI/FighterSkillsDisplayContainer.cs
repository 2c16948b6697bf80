/*
 * Turns a character's weapon, defense and throwing base values from CombatBaseValueCalculator into
 * rounded integers. It hands them to the IFighterSkillsDisplay on the same GameObject, such as the
 * slider or text display. Awake must run before DisplaySkills, because it caches that display.
 */
using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.Combat.ScoreCalculators;
using Vellezo.Rlcs.Combat.Settings;
using UnityEngine;

namespace Vellezo.Rlcs.Combat.Fighters.Details.UI
{
    [RequireComponent(typeof(IFighterSkillsDisplay))]
    public class FighterSkillsDisplayContainer : MonoBehaviour
    {
        [SerializeField]
        private CharacterLimitsSettings characterLimits;

        private IFighterSkillsDisplay skillsDisplay;

        public void DisplaySkills(ICharacter character)
        {
            float attackScore = CombatBaseValueCalculator.AttackBaseValue(character.Skills, character.Inventory);
            // Mathf.RoundToInt rounds halves to even, so 12.5 shows as 12 and 13.5 as 14.
            skillsDisplay.SetWeaponSkill(Mathf.RoundToInt(attackScore));

            float defenseScore = CombatBaseValueCalculator.DefenseBaseValue(
                character.Fighter, character.Attributes, character.Skills, character.Inventory, characterLimits.MaxValue);
            skillsDisplay.SetDefenseSkill(Mathf.RoundToInt(defenseScore));

            float throwingScore = CombatBaseValueCalculator.ThrowBaseValue(character.Skills);
            skillsDisplay.SetThrowingSkill(Mathf.RoundToInt(throwingScore));
        }

        #region Private Methods

        private void Awake()
        {
            skillsDisplay = GetComponent<IFighterSkillsDisplay>();
        }

        private void OnValidate()
        {
        }

        #endregion Private Methods
    }
}
