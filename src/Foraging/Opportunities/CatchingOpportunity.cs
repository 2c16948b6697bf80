/*
 * A foraging opportunity that is revealed unconditionally: Revealed returns true for any player
 * and random generator it receives.
 */
using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.Rng;
using UnityEngine;

namespace Vellezo.Rlcs.Foraging.Opportunities
{
    [CreateAssetMenu(fileName = "CatchingOpportunity", menuName = "Rlcs/Foraging/CatchingOpportunity")]
    public class CatchingOpportunity : Opportunity
    {
        public override bool Revealed(IPlayer player, IRandom random)
        {
            return true;
        }
    }
}
