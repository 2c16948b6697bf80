/*
 * Fills a fighter details panel from one character: each serialized container receives the slice
 * of the character it shows (title, attributes, skills, stats, effects, inventory), and the reach
 * display also gets the position tracker to compare against. DisplayCharacter is the single entry
 * point, and every container field is dereferenced there, so each must be assigned in the
 * inspector before it runs.
 */
using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.Characters.UI;
using Vellezo.Rlcs.Combat.Fighters.Details.UI;
using Vellezo.Rlcs.Combat.Fighters.Details.UI.Reach;
using Vellezo.Rlcs.Combat.UI;
using UnityEngine;

namespace Vellezo.Rlcs.Combat.Fighters.Details
{
    public class MainFighterDetails : MonoBehaviour
    {
        [SerializeField] private FighterTitleDisplayContainer titleDisplay;

        [SerializeField] private AttributesDisplayContainer attributesDisplay;

        [SerializeField] private FighterSkillsDisplayContainer skillsDisplay;

        [SerializeField] private StatsDisplayContainer statsDisplay;

        [SerializeField] private EffectsDisplayContainer effectsDisplay;

        [SerializeField] private FighterEquipmentDisplayContainer equipmentDisplay;

        [SerializeField] private ReachComparisonDisplay reachDisplay;

        public void DisplayCharacter(ICharacter character, FighterUIPositionTracker positionTracker)
        {
            titleDisplay.SetFighterTitle(character);
            attributesDisplay.Refresh(character.Attributes);
            skillsDisplay.DisplaySkills(character);
            statsDisplay.DisplayStats(character.Stats);
            // Effects are not read from a stored list: the container builds a short-lived effect
            // tracker on the fighter and reads its active effects.
            effectsDisplay.DisplayEffects(character.Fighter);
            equipmentDisplay.DisplayEquipment(character.Inventory);
            reachDisplay.DisplayComparisons(character, positionTracker);
        }

        private void OnValidate()
        {
            
        }
    }
}
