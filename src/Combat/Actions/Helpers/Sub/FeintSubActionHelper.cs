/*
 * Inspector-configured asset that supplies a feint's tuning: a stance loss multiplier, the scoring
 * function from the assigned CheckFormula asset, and the attack factor computed by the assigned
 * AttackFactor asset.
 */
using System;
using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.Combat.Actions.Helpers.AttackFactors;
using Vellezo.Rlcs.Combat.Actions.Helpers.CheckFormulas;
using Vellezo.Rlcs.Combat.Settings;
using UnityEngine;

#pragma warning disable 649
namespace Vellezo.Rlcs.Combat.Actions.Helpers.Sub
{
    [CreateAssetMenu(fileName = "FeintSubActionHelper", menuName = "Rlcs/Combat/ActionHelpers/Sub/Feint")]
    public class FeintSubActionHelper : ScriptableObject, IFeintSubActionHelper
    {
        [SerializeField] private float stanceLossMultiplier;
        [SerializeField] private CheckFormula checkFormula;
        [SerializeField] private AttackFactor attackFactor;

        public float StanceLossMultiplier => stanceLossMultiplier;
        /// <summary>
        /// Reads the assigned asset's Formula on each access instead of caching it, so swapping
        /// checkFormula takes effect at once.
        /// </summary>
        public Func<ICharacter, float> CheckFormula => checkFormula.Formula;

        public float GetAttackFactor(ICharacter attacker, MainCombatSettings settings)
        {
            return attackFactor.GetFactor(attacker, settings);
        }

        private void OnValidate()
        {
        }
    }
}
