/*
 * Tests Endurance against a fixed respiteDifficulty through the in-combat checker, either as a
 * probability or as a random check.
 */
using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.Characters.Checks;
using UnityEngine;

namespace Vellezo.Rlcs.Combat.Actions.Helpers
{
    [CreateAssetMenu(fileName = "RespiteActionHelper", menuName = "Rlcs/Combat/ActionHelpers/Respite")]
    public class RespiteActionHelper : ActionHelper
    {
        [SerializeField] private int respiteDifficulty;
        [SerializeField] private InCombatChecker inCombatChecker;
        
        public float RespiteChance(ICharacter performer)
        {
            return inCombatChecker.CheckProbability(performer.Attributes.Endurance, respiteDifficulty, performer.Stats);
        }

        public bool RollRespite(ICharacter performer)
        {
            // Uses the same attribute, difficulty and stats as RespiteChance, adding the helper's
            // random generator for the actual roll.
            return inCombatChecker.Check((float) performer.Attributes.Endurance, respiteDifficulty, performer.Stats, GetRandomGenerator());
        }
        
        protected override void OnValidate()
        {
            base.OnValidate();
        }
    }
}
