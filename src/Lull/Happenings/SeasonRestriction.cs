/*
 * Selects a season restriction: None, Warm or Cold. None is the default value, since it is the
 * first member.
 */
namespace Vellezo.Rlcs.Lull.Happenings
{
    public enum SeasonRestriction
    {
        None,
        Warm,
        Cold
    }
}
