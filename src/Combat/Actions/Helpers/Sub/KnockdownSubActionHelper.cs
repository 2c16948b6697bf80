/*
 * Holds a knockdown's inspector-set tuning: the victim stance loss multiplier, the defender factor
 * for the opposed check, and an AttackFactor asset.
 */
using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.Combat.Actions.Helpers.AttackFactors;
using Vellezo.Rlcs.Combat.Settings;
using UnityEngine;

#pragma warning disable 649
namespace Vellezo.Rlcs.Combat.Actions.Helpers.Sub
{
    [CreateAssetMenu(fileName = "KnockdownSubActionHelper", menuName = "Rlcs/Combat/ActionHelpers/Sub/Knockdown")]
    public class KnockdownSubActionHelper : ScriptableObject, IKnockdownSubActionHelper
    {
        [SerializeField] private float victimStanceLossMultiplier;
        [SerializeField] [Tooltip("In the opposed check, the defender strength value will be multiplied by this factor")] private float defenderOpposedCheckFactor;
        [SerializeField] private AttackFactor attackFactor;
        
        public float VictimStanceLossMultiplier => victimStanceLossMultiplier;
        public float DefenderOpposedCheckFactor => defenderOpposedCheckFactor;

        /// <summary>
        /// Passes straight through to the assigned AttackFactor, so the result depends on the
        /// subclass assigned, such as a fixed multiplier or a Quickness-based value.
        /// </summary>
        public float GetAttackFactor(ICharacter attacker, MainCombatSettings settings)
        {
            return attackFactor.GetFactor(attacker, settings);
        }

        private void OnValidate()
        {
        }
    }
}
