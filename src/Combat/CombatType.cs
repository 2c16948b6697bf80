/*
 * Combat kinds; Normal, with ordinal 0, is the default, and VsPhalanx marks fights against a
 * phalanx.
 */
namespace Vellezo.Rlcs.Combat
{
    public enum CombatType
    {
        Normal,
        VsPhalanx
    }
}
