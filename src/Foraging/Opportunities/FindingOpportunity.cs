/*
 * An opportunity whose visibility comes from a non-combat check of the player's Awareness
 * attribute against a configured requirement.
 */
using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.Characters.Checks;
using Vellezo.Rlcs.Rng;
using UnityEngine;

namespace Vellezo.Rlcs.Foraging.Opportunities
{
    [CreateAssetMenu(fileName = "FindingOpportunity", menuName = "Rlcs/Foraging/FindingOpportunity")]
    public class FindingOpportunity : Opportunity
    {
        [SerializeField] private int awaRequirement;
        [SerializeField] private NonCombatChecker checker;
        public override bool Revealed(IPlayer player, IRandom random)
        {
            // The player's Stats and the caller's random generator are passed to the checker along
            // with the requirement.
            return checker.Check(player.Attributes.Awareness, awaRequirement, player.Stats, random);
        }
        
        private void OnValidate()
        {
                
        }
    }
}
