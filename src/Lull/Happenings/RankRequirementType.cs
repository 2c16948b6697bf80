/*
 * Chooses how a rank is compared against a requirement: at least, at most or exactly.
 */
namespace Vellezo.Rlcs.Lull.Happenings
{
    public enum RankRequirementType
    {
        AtLeast,
        AtMost,
        Exactly
    }
}
