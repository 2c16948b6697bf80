/*
 * Five outcomes of comparing reach with the opponent, including cases where an advantage or
 * disadvantage is denied.
 */
namespace Vellezo.Rlcs.Combat.Fighters.Details.Reach
{
    public enum ReachComparison
    {
        AdvantageOpponent,
        Equals,
        DeniedAdvantageOpponent,
        DeniedDisadvantageOpponent,
        DisadvantageOpponent
    }
}
