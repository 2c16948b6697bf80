/*
 * Names three opinion sources: comrades, superior and commander. With no access modifier, this
 * enum is internal.
 */
namespace Vellezo.Rlcs.Lull.Happenings.OpinionBased
{
    enum OpinionType
    {
        Comrades,
        Superior,
        Commander
    }
}
